/*
 * Drives the main window. On construction it fills a checked list with help components found in
 * folders listed under the vendor's registry key. It also fills two locale combo boxes from the
 * culture-named folders in the Help Library's VS 100 catalog. Install runs on a worker thread that
 * calls Help Library Manager silently once per checked component for the chosen locale, waiting
 * for each call to finish; it reads and writes the controls through Invoke. The launch button
 * opens the manager interactively for a locale.
 * Registry reads go through a 64- or 32-bit view picked by the OS bitness, and errors are reported
 * through ShowError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Reflection;
using NationalInstruments.Internal;

namespace HelpConfigurationUtility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each subkey of the vendor help key holds a help folder path in its default value; the
        /// WOW6432node form is read on 64-bit systems.
        /// </summary>
        private const string MStudioVS2010HelpRegistryKey32Bit = @"SOFTWARE\National Instruments\Measurement Studio\VS2010\DotNET\Help";
        private const string MStudioVS2010HelpRegistryKey64Bit = @"SOFTWARE\WOW6432node\National Instruments\Measurement Studio\VS2010\DotNET\Help";
        private const string HelpCatalogInfoRegistryKey = @"SOFTWARE\Microsoft\Help\v1.0\CatalogInfo";
        private const string HelpLibManagerDirRegistryKey32Bit = @"SOFTWARE\Microsoft\Help\v1.0";
        private const string HelpLibManagerDirRegistryKey64Bit = @"SOFTWARE\WOW6432node\Microsoft\Help\v1.0";
        private const string HelpLibManagerDirRegistryValue = "AppRoot";
        private const string HelpLibManagerExeName = "helpLibManager.exe";
        private const string HelpLibManagerInstallArguments = @"/product VS /version 100 /locale {0} /silent /sourceMedia ""{1}""";
        private const string HelpLibManagerRunArguments = "/product VS /version 100 /locale {0}";
        private const string HelpLibraryLocalStoreDirRegistryValue = "LocalStore";
        private const string HelpLibraryCatalogVS100SubDir = @"catalogs\VS\100";
        private const string CultureRegistryValueRegex = @"^vs_([\d]+)_([\w]{2}-[\w]{2})$";
        private const string ReadmeFilename = "ReadmeHelpConfigurationUtility.html";

        public Form1()
        {
            InitializeComponent();
            // Combo items are CultureInfo objects, so their DisplayName is shown rather than
            // ToString.
            msdnLocalesInstallComboBox.DisplayMember = "DisplayName";
            msdnLocalesUninstallComboBox.DisplayMember = "DisplayName"; 
            // The component list is filled first; the locale step that follows decides whether the
            // Install and Launch buttons become enabled.
            UpdateInstalledHelpListBox();
            UpdateMsdnLocalesComboBoxes();
        }


        /// <summary>
        /// Returns a CultureInfo for each subfolder of LocalStore\catalogs\VS\100. For example,
        /// LocalStore D:\Store with subfolders en-US and de-DE yields those two cultures. It throws
        /// when the Help key, the LocalStore value or the catalog folder is missing, or when no
        /// subfolder is a valid culture.
        /// </summary>
        private List<CultureInfo> GetInstalledMsdnCultures()
        {
            List<CultureInfo> installedMsdnCultures = new List<CultureInfo>();

            using (RegistryKey localMachineKey = BaseLocalMachineRegistryKey)
            {
                using (RegistryKey helpLibManagerDirKey = localMachineKey.OpenSubKey(HelpLibManagerRegistryKeyPath))
                {
                    if (helpLibManagerDirKey == null)
                    {
                        throw ExceptionBuilder.HelpLibManagerNotInstalled();
                    }

                    string localStoreDir = helpLibManagerDirKey.GetValue(HelpLibraryLocalStoreDirRegistryValue) as string;
                    if (localStoreDir == null)
                    {
                        throw ExceptionBuilder.MsdnHelpCatalogNotFound();
                    }

                    DirectoryInfo helpLibraryCatalogDir = new DirectoryInfo(Path.Combine(localStoreDir, HelpLibraryCatalogVS100SubDir));
                    if (!helpLibraryCatalogDir.Exists)
                    {
                        throw ExceptionBuilder.MsdnHelpCatalogNotFound();
                    }

                    string cultureName;
                    CultureInfo culture;
                    foreach (var dir in helpLibraryCatalogDir.GetDirectories())
                    {
                        cultureName = dir.Name;
                        try
                        {
                            // A folder name that is not a known culture raises ArgumentException,
                            // which CultureNotFoundException derives from. That folder is reported
                            // and skipped so the other locales still load.
                            culture = new CultureInfo(cultureName);
                            installedMsdnCultures.Add(culture);
                        }
                        catch (ArgumentException)
                        {
                            ShowError(string.Format("Invalid MSDN localization: {0}", cultureName));
                        }
                    }

                    // An empty list, including one where every folder name was invalid, is treated
                    // like a missing catalog.
                    if (installedMsdnCultures.Count == 0)
                    {
                        throw ExceptionBuilder.MsdnHelpCatalogNotFound();
                    }
                }
            }

            return installedMsdnCultures;
        }
        
        /// <summary>
        /// Builds a HelpComponent from each .msha file in each registered help folder. Folders that
        /// don't exist are skipped. A file that fails to load or parse is reported and skipped, so
        /// one bad manifest does not hide the rest.
        /// </summary>
        private List<HelpComponent> GetInstalledHelpComponents()
        {
            List<HelpComponent> installedHelpComponents = new List<HelpComponent>();
            DirectoryInfo directory;
            FileInfo[] mshaFiles;
            HelpComponent component;
            foreach (var dir in HelpDirectories)
            {
                directory = new DirectoryInfo(dir);
                if (directory.Exists)
                {
                    // Only the folder itself is searched, not its subfolders.
                    mshaFiles = directory.GetFiles("*.msha");
                    foreach (FileInfo mshaFile in mshaFiles)
                    {
                        try
                        {
                            component = new HelpComponent(mshaFile);
                            installedHelpComponents.Add(component);
                        }
                        catch
                        {
                            ShowError(string.Format("Could not load NI help component from {0}", mshaFile.FullName));
                        }
                    }
                }
            }

            return installedHelpComponents;
        }

        /// <summary>
        /// Recomputed on each access: one entry per subkey whose default value is a string, in
        /// subkey order. A missing vendor key yields an empty list.
        /// </summary>
        private static List<string> HelpDirectories
        {
            get
            {
                var directories = new List<string>();
                string registryKeyPath;
                
                if (Environment.Is64BitOperatingSystem)
                {
                    registryKeyPath = MStudioVS2010HelpRegistryKey64Bit;
                }
                else
                {
                    registryKeyPath = MStudioVS2010HelpRegistryKey32Bit;
                }

                using (RegistryKey localMachineKey = BaseLocalMachineRegistryKey)
                {
                    using (RegistryKey measurementStudioDirHKey = localMachineKey.OpenSubKey(registryKeyPath))
                    {
                        if (measurementStudioDirHKey != null)
                        {
                            string[] subkeyNames = measurementStudioDirHKey.GetSubKeyNames();
                            foreach (string subkeyName in subkeyNames)
                            {
                                RegistryKey helpRegistrySubKey = measurementStudioDirHKey.OpenSubKey(subkeyName);
                                try
                                {
                                    if (helpRegistrySubKey != null)
                                    {
                                        // An empty name reads the key's default, unnamed value.
                                        object value = helpRegistrySubKey.GetValue(string.Empty);
                                        if ((value != null) && (value is string))
                                        {
                                            directories.Add(value as string);
                                        }
                                    }
                                }
                                finally
                                {
                                    // The subkey is disposed in finally, even when reading its
                                    // value throws.
                                    if (helpRegistrySubKey != null)
                                    {
                                        helpRegistrySubKey.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }

                return directories;
            }
        }

        /// <summary>
        /// Resolves the manager's full path from the AppRoot value on every access. A missing key,
        /// a non-string value, a missing folder or a missing exe all throw the same not-installed
        /// error.
        /// </summary>
        private static string HelpLibManagerExe
        {
            get
            {
                using (RegistryKey localMachineKey = BaseLocalMachineRegistryKey)
                {
                    using (RegistryKey helpLibManagerDirKey = localMachineKey.OpenSubKey(HelpLibManagerRegistryKeyPath))
                    {
                        if (helpLibManagerDirKey == null) 
                        {
                            throw ExceptionBuilder.HelpLibManagerNotInstalled();
                        }

                        object helpLibManagerDirValue = helpLibManagerDirKey.GetValue(HelpLibManagerDirRegistryValue);
                        if ((helpLibManagerDirValue == null) || !(helpLibManagerDirValue is string))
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
            }
        }

        /// <summary>
        /// Chooses the WOW6432node path on 64-bit systems, where it is read through the 64-bit
        /// view.
        /// </summary>
        private static string HelpLibManagerRegistryKeyPath
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    return HelpLibManagerDirRegistryKey64Bit;
                }

                return HelpLibManagerDirRegistryKey32Bit;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by the Install click and installs the checked
        /// components one after another for the selected locale. The combo box and the status
        /// label are used through Invoke, on the UI thread. Any exception stops the loop and is
        /// shown. The controls are re-enabled afterward in both cases.
        /// </summary>
        private void InstallHelp()
        {
            try
            {
                CheckedListBox.CheckedItemCollection checkedItems = availableNIHelpListBox.CheckedItems;
                if (checkedItems.Count == 0)
                {
                    throw ExceptionBuilder.NoHelpComponentsSelected();
                }

                object selectedLocale = Invoke(new Func<object>(() => msdnLocalesInstallComboBox.SelectedItem));
                if (selectedLocale == null)
                {
                    throw ExceptionBuilder.NoLocaleSelected();
                }

                if (selectedLocale is CultureInfo)
                {
                    CultureInfo culture = selectedLocale as CultureInfo;
                    HelpComponent component;
                    foreach (var checkedItem in checkedItems)
                    {
                        // Checked items that are not HelpComponent objects are skipped.
                        if (checkedItem is HelpComponent)
                        {
                            component = checkedItem as HelpComponent;
                            ShowStatus(string.Format("Installing help: {0}", component.Name));
                            // Blocks until that install process exits, so components install
                            // strictly in sequence.
                            InstallHelpComponent(component, culture);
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

            // Sits outside the try so the controls disabled by the click come back after both
            // success and failure.
            EnableButtons(true);
        }

        /// <summary>
        /// For example, culture en-US and manifest C:\Docs\a.msha give /product VS /version 100
        /// /locale en-US /silent /sourceMedia "C:\Docs\a.msha". The quotes keep paths with spaces
        /// intact. The exe path is looked up again for each component.
        /// </summary>
        private void InstallHelpComponent(HelpComponent helpComponent, CultureInfo culture)
        {
            string arguments = string.Format(HelpLibManagerInstallArguments, culture.Name, helpComponent.MshaFile);
            using (Process process = Process.Start(HelpLibManagerExe, arguments))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Opens HKLM in the view matching the OS bitness. Each access returns a new key, which
        /// callers dispose with using.
        /// </summary>
        private static RegistryKey BaseLocalMachineRegistryKey
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                
                return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
        }

        /// <summary>
        /// Clears both combo boxes and refills them with the same cultures, selecting the first.
        /// The action buttons are enabled only when the lookup succeeds; they are disabled when it
        /// throws, including when no culture was found.
        /// </summary>
        private void UpdateMsdnLocalesComboBoxes()
        {
            try
            {
                msdnLocalesInstallComboBox.Items.Clear();
                msdnLocalesUninstallComboBox.Items.Clear();
                var cultures = GetInstalledMsdnCultures();
                foreach (var culture in cultures)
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
        /// Each component is added already checked. The list box is sorted, so the order follows
        /// ToString, which is the component name.
        /// </summary>
        private void UpdateInstalledHelpListBox()
        {
            try
            {
                var installedHelpComponents = GetInstalledHelpComponents();
                foreach (var helpComponent in installedHelpComponents)
                {
                    availableNIHelpListBox.Items.Add(helpComponent, true);
                }
            }
            catch (Exception exception)
            {
                ShowError(exception.Message);
            }
        }

        /// <summary>
        /// Writes the error to the status label and shows a modal box. During loading this can show
        /// one box for each bad folder or manifest. From the install thread it runs on the UI
        /// thread.
        /// </summary>
        private void ShowError(string errorMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowError), errorMessage);
                return;
            }

            toolStripStatusLabel.Text = string.Format("Error: {0}", errorMessage);
            MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        
        /// <summary>
        /// Sets the status label text on the UI thread, for the install thread.
        /// </summary>
        private void ShowStatus(string status)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowStatus), status);
                return;
            }

            toolStripStatusLabel.Text = status;
        }

        /// <summary>
        /// The Help button and the combo boxes are not included, so they stay usable during an
        /// install. From the install thread it runs on the UI thread.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(EnableButtons), enable);
                return;
            }

            availableNIHelpListBox.Enabled = enable;
            installButton.Enabled = enable;
            launchHelpLibManagerButton.Enabled = enable;
            closeButton.Enabled = enable;
        }

        /// <summary>
        /// The controls are disabled before the thread starts so a second install cannot begin;
        /// InstallHelp re-enables them when it finishes.
        /// </summary>
        private void installButton_Click(object sender, EventArgs e)
        {
            EnableButtons(false);
            try
            {
                Thread thread = new Thread(InstallHelp);
                thread.Start();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Starts the manager for the uninstall locale without waiting for it. If the selected item
        /// is not a CultureInfo, nothing is launched, yet the status still reads Done.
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
                    string arguments = string.Format(HelpLibManagerRunArguments, culture.Name);
                    // Only the process handle is released; the manager keeps running.
                    using (Process.Start(HelpLibManagerExe, arguments))
                    {
                    }
                }
                
                toolStripStatusLabel.Text = "Done";
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // The readme is expected beside the executable; Process.Start opens it with the
            // program associated with its file type.
            FileInfo exeFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
            Process.Start(Path.Combine(exeFile.Directory.FullName, ReadmeFilename));
        }

        /// <summary>
        /// The designer makes this button both the accept and the cancel button, so Enter and
        /// Escape also close the form.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
