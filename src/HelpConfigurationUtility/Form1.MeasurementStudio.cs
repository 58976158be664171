/*
 * Drives a WinForms tool that installs Measurement Studio help into the Microsoft Help Library and
 * opens the library manager for uninstalling. When the form is built, it reads the registry to
 * find the Measurement Studio Help folder and loads each .msha file there into the checked list.
 * It then reads the help catalog to fill both locale boxes with the same CultureInfo objects.
 * Install runs on a worker thread that starts helpLibManager.exe silently once per checked
 * component and waits for each one. Errors become a status-line message and a message box rather
 * than ending the program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NationalInstruments.Internal;

namespace HelpConfigurationUtility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// On a 64-bit OS the registry is opened in the 64-bit view, so these 32-bit entries are
        /// reached through the explicit WOW6432node path; the help keys below use the same pairing.
        /// </summary>
        private const string MStudioVS2010RegistryKey32Bit = @"SOFTWARE\National Instruments\Measurement Studio\VS2010";
        private const string MStudioVS2010RegistryKey64Bit = @"SOFTWARE\WOW6432node\National Instruments\Measurement Studio\VS2010";
        private const string MStudioInstallDirRegistryValue = "InstallDir";
        private const string MStudioHelpDirName = "Help";

        private const string HelpCatalogInfoRegistryKey = @"SOFTWARE\Microsoft\Help\v1.0\CatalogInfo";
        private const string HelpCatalogInfoRegistryKey64Bit = @"SOFTWARE\WOW6432node\Microsoft\Help\v1.0\CatalogInfo";
        private const string HelpLibManagerDirRegistryKey32Bit = @"SOFTWARE\Microsoft\Help\v1.0";
        private const string HelpLibManagerDirRegistryKey64Bit = @"SOFTWARE\WOW6432node\Microsoft\Help\v1.0";
        private const string HelpLibManagerDirRegistryValue = "AppRoot";
        private const string HelpLibManagerExeName = "helpLibManager.exe";
        /// <summary>
        /// Placeholder 0 is the culture name and 1 is the MSHA full path, quoted so a path with
        /// spaces stays one argument; en-US with C:\Help\a.msha gives /product VS /version 100
        /// /locale en-US /silent /sourceMedia "C:\Help\a.msha".
        /// </summary>
        private const string HelpLibManagerInstallArguments = @"/product VS /version 100 /locale {0} /silent /sourceMedia ""{1}""";
        private const string HelpLibManagerRunArguments = @"/product VS /version 100 /locale {0}";
        /// <summary>
        /// Matches catalog value names such as vs_100_en-US, ignoring case; group 2 (en-US) is the
        /// culture name and group 1 is the digits between the underscores.
        /// </summary>
        private const string CultureRegistryValueRegex = "^vs_([\\d]+)_([\\w]{2}-[\\w]{2})$";

        private const string ReadmeFilename = "ReadmeHelpConfigurationUtility.html";

        /// <summary>
        /// DisplayMember is set before the boxes are filled so each CultureInfo shows its
        /// DisplayName, e.g. English (United States). Both update methods catch their own errors,
        /// so the form opens even when nothing is installed; Install and Launch stay disabled
        /// unless locales were found.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            msdnLocalesInstallComboBox.DisplayMember = "DisplayName";
            msdnLocalesUninstallComboBox.DisplayMember = "DisplayName";
            UpdateInstalledMStudioHelpListBox();
            UpdateMsdnLocalesComboBoxes();
        }

        /// <summary>
        /// Turns each catalog value name that matches the pattern into a CultureInfo. A missing
        /// key, a key with no values, or no usable culture all throw the same catalog-not-found
        /// error; names that match but are not valid cultures are reported and skipped.
        /// </summary>
        private List<CultureInfo> GetInstalledMsdnCultures()
        {
            List<CultureInfo> cultures = new List<CultureInfo>();

            RegistryKey localMachineKey = BaseLocalMachineRegistryKey;
            RegistryKey helpCatalogKey = localMachineKey.OpenSubKey(Environment.Is64BitOperatingSystem ? HelpCatalogInfoRegistryKey64Bit : HelpCatalogInfoRegistryKey);
            if (helpCatalogKey == null)
            {
                throw ExceptionBuilder.MsdnHelpCatalogNotFound();
            }

            string[] valueNames = helpCatalogKey.GetValueNames();
            // The key is closed as soon as the names are read; only the string array is used
            // afterwards.
            helpCatalogKey.Close();
            if (valueNames == null || valueNames.Length == 0)
            {
                throw ExceptionBuilder.MsdnHelpCatalogNotFound();
            }

            Regex cultureRegistryValueRegex = new Regex(CultureRegistryValueRegex, RegexOptions.IgnoreCase);

            foreach (string valueName in valueNames)
            {
                Match match = cultureRegistryValueRegex.Match(valueName);
                if (match.Success)
                {
                    string cultureName = match.Groups[2].Value;
                    try
                    {
                        CultureInfo culture = new CultureInfo(cultureName);
                        cultures.Add(culture);
                    }
                    catch (ArgumentException)
                    {
                        ShowError("Invalid MSDN localization: " + cultureName);
                    }
                }
            }

            if (cultures.Count == 0)
            {
                throw ExceptionBuilder.MsdnHelpCatalogNotFound();
            }

            return cultures;
        }

        /// <summary>
        /// Loads the *.msha files directly in the Help folder; subfolders are not searched. A file
        /// whose constructor throws is reported and left out, so one bad file does not hide the
        /// others. Errors from locating the folder itself reach the caller.
        /// </summary>
        private List<MStudioHelpComponent> GetInstalledMStudioHelpComponents()
        {
            List<MStudioHelpComponent> installedMStudioHelpComponents = new List<MStudioHelpComponent>();

            DirectoryInfo helpDir = new DirectoryInfo(MStudioHelpDirectory);
            FileInfo[] mshaFiles = helpDir.GetFiles("*.msha");

            foreach (FileInfo mshaFile in mshaFiles)
            {
                try
                {
                    MStudioHelpComponent helpComponent = new MStudioHelpComponent(mshaFile);
                    installedMStudioHelpComponents.Add(helpComponent);
                }
                catch
                {
                    ShowError("Could not load Measurement Studio help component from " + mshaFile.FullName);
                }
            }
            return installedMStudioHelpComponents;
        }

        /// <summary>
        /// Resolves InstallDir\Help from the Measurement Studio key. Each failing step (no key,
        /// InstallDir missing or not a string, the directory or its Help subfolder absent) throws
        /// the same not-installed error.
        /// </summary>
        private static string MStudioHelpDirectory
        {
            get
            {
                RegistryKey measurementStudioKey;
                if(Environment.Is64BitOperatingSystem)
                {
                    measurementStudioKey = BaseLocalMachineRegistryKey.OpenSubKey(MStudioVS2010RegistryKey64Bit);
                }
                else
                {
                    measurementStudioKey = BaseLocalMachineRegistryKey.OpenSubKey(MStudioVS2010RegistryKey32Bit);
                }
                
                if (measurementStudioKey == null)
                {
                    throw ExceptionBuilder.MStudioNotInstalled();
                }

                object installDirValue = measurementStudioKey.GetValue(MStudioInstallDirRegistryValue);
                measurementStudioKey.Close();
                if(installDirValue == null || !(installDirValue is string))
                {
                    throw ExceptionBuilder.MStudioNotInstalled();
                }
                
                string installDir = installDirValue as string;

                if (!Directory.Exists(installDir))
                {
                    throw ExceptionBuilder.MStudioNotInstalled();
                }

                string helpDir = Path.Combine(installDir, MStudioHelpDirName);
                if (!Directory.Exists(helpDir))
                {
                    throw ExceptionBuilder.MStudioNotInstalled();
                }

                return helpDir;
            }
        }

        /// <summary>
        /// Recomputed on every read: AppRoot from the Help v1.0 key joined with helpLibManager.exe,
        /// and every missing piece is reported as HelpLibManager not installed, so each install and
        /// launch re-reads the registry.
        /// </summary>
        private static string HelpLibManagerExe
        {
            get
            {
                RegistryKey helpLibManagerDirKey;
                if(Environment.Is64BitOperatingSystem)
                {
                    helpLibManagerDirKey = BaseLocalMachineRegistryKey.OpenSubKey(HelpLibManagerDirRegistryKey64Bit);
                }
                else
                {
                    helpLibManagerDirKey = BaseLocalMachineRegistryKey.OpenSubKey(HelpLibManagerDirRegistryKey32Bit);
                }
                
                if (helpLibManagerDirKey == null)
                {
                    throw ExceptionBuilder.HelpLibManagerNotInstalled();
                }

                object helpLibManagerDirValue = helpLibManagerDirKey.GetValue(HelpLibManagerDirRegistryValue);
                helpLibManagerDirKey.Close();
                if (helpLibManagerDirValue == null || !(helpLibManagerDirValue is string))
                {
                    throw ExceptionBuilder.HelpLibManagerNotInstalled();
                }
                
                string helpLibManagerDir = helpLibManagerDirValue as string;
                if (!Directory.Exists(helpLibManagerDir))
                {
                    throw ExceptionBuilder.HelpLibManagerNotInstalled();
                }

                string helpLibManagerPath = Path.Combine(helpLibManagerDir, HelpLibManagerExeName);
                if (!File.Exists(helpLibManagerPath))
                {
                    throw ExceptionBuilder.HelpLibManagerNotInstalled();
                }

                return helpLibManagerPath;
            }
        }

        /// <summary>
        /// Runs on a worker thread started by the Install button, using the combo box and the
        /// status label through Invoke. Any error ends the whole run, so components after the
        /// failing one are not installed.
        /// </summary>
        private void InstallHelp()
        {
            try
            {
                CheckedListBox.CheckedItemCollection helpComponents = availableMStudioHelpListBox.CheckedItems;
                if(helpComponents.Count == 0)
                {
                    throw ExceptionBuilder.NoHelpComponentsSelected();
                }

                object selectedLocale = Invoke(new Func<object>(() => msdnLocalesInstallComboBox.SelectedItem));
                if(selectedLocale == null)
                {
                    throw ExceptionBuilder.NoLocaleSelected();
                }

                // A selected item that is not a CultureInfo is handled the same as no selection.
                if (selectedLocale is CultureInfo)
                {
                    CultureInfo culture = selectedLocale as CultureInfo;
                    foreach (object checkedItem in helpComponents)
                    {
                        // Checked items that are not help components are skipped without a
                        // message.
                        if (checkedItem is MStudioHelpComponent)
                        {
                            MStudioHelpComponent helpComponent = checkedItem as MStudioHelpComponent;
                            ShowStatus(string.Format("Installing help: {0}", helpComponent.Name));
                            InstallHelpComponent(helpComponent, culture);
                        }
                    }
                    ShowStatus("Done");
                }
                else
                {
                    throw ExceptionBuilder.NoLocaleSelected();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
            // Runs after success and after a caught error alike, re-enabling the controls that the
            // click handler disabled.
            EnableButtons(true);
        }

        /// <summary>
        /// Blocks until HelpLibManager exits, so the checked components install one after another
        /// in list order while the status line names the current one.
        /// </summary>
        private void InstallHelpComponent(MStudioHelpComponent mstudioHelpComponent, CultureInfo culture)
        {
            string helpLibArgs = string.Format(HelpLibManagerInstallArguments, culture.Name, mstudioHelpComponent.MshaFile);
            using (Process helpLibProcess = Process.Start(HelpLibManagerExe, helpLibArgs))
            {
                helpLibProcess.WaitForExit();
            }
        }

        /// <summary>
        /// Opens HKLM in the view that matches the OS bitness, so the key paths above are read as
        /// written and not redirected.
        /// </summary>
        private static RegistryKey BaseLocalMachineRegistryKey
        {
            get
            {
                if(Environment.Is64BitOperatingSystem)
                {
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
        }

        /// <summary>
        /// Clears both boxes first so a repeated call does not duplicate entries, then gives both
        /// the same culture list, each left on its first entry. On success Install and Launch are
        /// enabled; on any error they are disabled, the error is shown, and the boxes stay empty
        /// when the catalog lookup fails.
        /// </summary>
        private void UpdateMsdnLocalesComboBoxes()
        {
            try
            {
                msdnLocalesInstallComboBox.Items.Clear();
                msdnLocalesUninstallComboBox.Items.Clear();
                List<CultureInfo> installedMsdnCultures = GetInstalledMsdnCultures();
                foreach (CultureInfo culture in installedMsdnCultures)
                {
                    msdnLocalesInstallComboBox.Items.Add(culture);
                    msdnLocalesInstallComboBox.SelectedIndex = 0;
                    msdnLocalesUninstallComboBox.Items.Add(culture);
                    msdnLocalesUninstallComboBox.SelectedIndex = 0;
                }
                installButton.Enabled = true;
                launchHelpLibManagerButton.Enabled = true;
            }
            catch (Exception ex)
            {
                installButton.Enabled = false;
                launchHelpLibManagerButton.Enabled = false;
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Each component is added already checked, so by default Install covers all of them; the
        /// list is not cleared first.
        /// </summary>
        private void UpdateInstalledMStudioHelpListBox()
        {
            try
            {
                List<MStudioHelpComponent> installedMStudioHelpComponents = GetInstalledMStudioHelpComponents();
                foreach (MStudioHelpComponent helpComponent in installedMStudioHelpComponents)
                {
                    availableMStudioHelpListBox.Items.Add(helpComponent, true);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        // ShowError, ShowStatus and EnableButtons run on the UI thread when the install thread
        // calls them.
        private void ShowError(string errorMessage)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the worker thread waits here until the user closes the
                // message box.
                Invoke(new Action<string>(ShowError), errorMessage);
                return;
            }

            toolStripStatusLabel.Text = "Error: " + errorMessage;
            MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowStatus(string status)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowStatus), status);
                return;
            }

            toolStripStatusLabel.Text = status;
        }

        private void EnableButtons(bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(EnableButtons), enable);
                return;
            }

            // The list and Close are disabled too, so the checked items cannot change and the form
            // cannot be closed during an install.
            availableMStudioHelpListBox.Enabled = enable;
            installButton.Enabled = enable;
            launchHelpLibManagerButton.Enabled = enable;
            closeButton.Enabled = enable;
        }

        private void installButton_Click(object sender, EventArgs e)
        {
            // Controls are disabled before the thread starts so a second click cannot begin
            // another run; the worker re-enables them when it finishes.
            EnableButtons(false);
            try
            {
                Thread thread = new Thread(new ThreadStart(InstallHelp));
                thread.Start();
            }
            catch(Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread, reads the uninstall locale box, and does not wait for the manager
        /// to exit.
        /// </summary>
        private void launchHelpLibManagerButton_Click(object sender, EventArgs e)
        {
            try
            {
                toolStripStatusLabel.Text = "Launching HelpLibManager";
                object selectedLocale = msdnLocalesUninstallComboBox.SelectedItem;
                if (selectedLocale == null)
                {
                    throw ExceptionBuilder.NoLocaleSelected();
                }

                if (selectedLocale is CultureInfo)
                {
                    CultureInfo culture = selectedLocale as CultureInfo;
                    // For en-US this gives /product VS /version 100 /locale en-US, opening the
                    // manager without the silent install switches.
                    string helpLibArgs = string.Format(HelpLibManagerRunArguments, culture.Name);
                    // Only the process handle is released; the manager keeps running.
                    using (Process.Start(HelpLibManagerExe, helpLibArgs))
                    {
                    }
                }

                toolStripStatusLabel.Text = "Done";
            }
            catch(Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // The readme name is relative, so it is looked up from the current working directory
            // and opened through the shell.
            Process.Start(ReadmeFilename);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // This button is also the form's Accept and Cancel button, so Enter and Escape reach
            // this handler too.
            Close();
        }
    }
}
