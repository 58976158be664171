/*
 * Tests Form1 against a registry and folder layout that HelpState builds before each form is
 * constructed, because Form1's constructor reads that state. Each test then reads Form1's private
 * controls or calls its private click handlers through reflection. It checks the status label,
 * which controls are enabled, and the lines the help manager program logs. The tests share the
 * registry, environment variables and current directory, so parallel runs are turned off for the
 * whole assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HelpConfigurationUtility.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void ListsComponentsOfEachHelpFolderCheckedAndSortedByName()
        {
            // Installed registers two help folders, en-US and de-DE catalogs and a manager
            // AppRoot.
            using (HelpState.Installed())
            using (var form = new Form1())
            {
                var list = HelpState.Get<CheckedListBox>(form, "availableNIHelpListBox");
                // "DAQmx .NET Help" is registered second (help2) yet listed first, so the list is
                // sorted by name and not by registration order.
                Assert.Equal(new[] { "DAQmx .NET Help", "Measurement Studio Help" }, list.Items.Cast<object>().Select(i => i.ToString()));
                // Every loaded component starts checked.
                Assert.Equal(2, list.CheckedItems.Count);
            }
        }

        [Fact]
        public void FillsBothLocaleCombosFromCatalogFolders()
        {
            using (HelpState.Installed())
            using (var form = new Form1())
            {
                foreach (string combo in new[] { "msdnLocalesInstallComboBox", "msdnLocalesUninstallComboBox" })
                {
                    var box = HelpState.Get<ComboBox>(form, combo);
                    // Items are CultureInfo objects; the names are sorted here because their order
                    // in the combo is not what is tested.
                    Assert.Equal(new[] { "de-DE", "en-US" }, box.Items.Cast<CultureInfo>().Select(c => c.Name).OrderBy(n => n));
                    // The first locale is preselected, so Install and Launch have a locale without
                    // user action.
                    Assert.Equal(0, box.SelectedIndex);
                }
                Assert.True(HelpState.Get<Button>(form, "installButton").Enabled);
                Assert.True(HelpState.Get<Button>(form, "launchHelpLibManagerButton").Enabled);
            }
        }

        [Fact]
        public void InstallCallsManagerOncePerCheckedComponent()
        {
            using (var state = HelpState.Installed())
            using (var form = new Form1())
            {
                var list = HelpState.Get<CheckedListBox>(form, "availableNIHelpListBox");
                // This is index 0 by default, the preselected locale.
                string culture = ((CultureInfo)HelpState.Get<ComboBox>(form, "msdnLocalesInstallComboBox").SelectedItem).Name;
                // All items start checked, so one manager call is expected per item, in list
                // order, each naming that component's .msha file.
                var expected = list.Items.Cast<HelpComponent>().Select(c =>
                    "/product VS /version 100 /locale " + culture + " /silent /sourceMedia " + c.MshaFile);

                // Install returns once closeButton is enabled again, which is the sign that the
                // worker thread finished.
                HelpState.Install(form);

                Assert.Equal(expected, state.ManagerCalls());
                Assert.Equal("Done", HelpState.Status(form));
                // The list and Install button are re-enabled after the worker finishes, not left
                // locked.
                Assert.True(list.Enabled);
                Assert.True(HelpState.Get<Button>(form, "installButton").Enabled);
            }
        }

        [Fact]
        public void LaunchStartsManagerForTheUninstallLocale()
        {
            using (var state = HelpState.Installed())
            using (var form = new Form1())
            {
                var box = HelpState.Get<ComboBox>(form, "msdnLocalesUninstallComboBox");
                // Selecting index 1 makes the uninstall locale differ from the install combo's
                // default, so the test shows which combo Launch reads.
                box.SelectedIndex = 1;
                string culture = ((CultureInfo)box.SelectedItem).Name;

                HelpState.Click(form, "launchHelpLibManagerButton_Click");

                Assert.Equal("Done", HelpState.Status(form));
                // The manager is started without waiting for it, so the log is polled for up to
                // ten seconds.
                DateTime limit = DateTime.Now.AddSeconds(10);
                while (state.ManagerCalls().Length == 0 && DateTime.Now < limit)
                {
                    System.Threading.Thread.Sleep(20);
                }
                // Launch passes only product, version and locale, with no /silent or /sourceMedia.
                Assert.Equal(new[] { "/product VS /version 100 /locale " + culture }, state.ManagerCalls());
            }
        }

        /// <summary>
        /// Mono here hands a document to no opener, so Process.Start fails after trying the path;
        /// the test command logs Mono's process starts to MONO_LOG_DEST, where that path is read.
        /// </summary>
        [Fact]
        public void HelpOpensTheReadmeBesideTheProgram()
        {
            // The readme must sit in the same folder as the Form1 assembly.
            string readme = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "ReadmeHelpConfigurationUtility.html");
            Assert.True(File.Exists(readme));
            string cwd = Environment.CurrentDirectory;
            using (var state = HelpState.Installed())
            using (var form = new Form1())
            {
                try
                {
                    // Moving the working directory to the temp root means only a path built from
                    // the program's folder can match readme.
                    Environment.CurrentDirectory = state.Root;
                    HelpState.Click(form, "helpButton_Click");
                }
                catch (TargetInvocationException)
                {
                }
                finally
                {
                    // The current directory is process-wide, so it is restored even when the
                    // handler throws.
                    Environment.CurrentDirectory = cwd;
                }
            }
            Assert.Contains("Exec prog [" + readme + "]", File.ReadAllText(Environment.GetEnvironmentVariable("MONO_LOG_DEST")));
        }

        [Fact]
        public void CloseClosesTheWindow()
        {
            using (HelpState.Installed())
            using (var form = new Form1())
            {
                // The form is shown first so that closing it disposes it.
                form.Show();
                HelpState.Click(form, "closeButton_Click");
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void InstallWithNothingCheckedShowsError()
        {
            using (var state = HelpState.Installed())
            using (var form = new Form1())
            {
                var list = HelpState.Get<CheckedListBox>(form, "availableNIHelpListBox");
                // Unchecking every item leaves nothing to install.
                for (int i = 0; i < list.Items.Count; i++)
                {
                    list.SetItemChecked(i, false);
                }

                HelpState.Install(form);

                Assert.Equal("Error: No valid help components selected.", HelpState.Status(form));
                // No manager run means no log file, so ManagerCalls returns an empty array.
                Assert.Empty(state.ManagerCalls());
            }
        }

        [Fact]
        public void MshaWithoutNameIsReportedAndSkipped()
        {
            using (var state = HelpState.Installed())
            {
                // index 0 gets "Vision Help" and index 1 gets no name, so the unnamed file is
                // component1.msha.
                string bad = Path.Combine(state.AddHelpFolder("help3", "Vision Help", null), "component1.msha");
                using (var form = new Form1())
                {
                    var list = HelpState.Get<CheckedListBox>(form, "availableNIHelpListBox");
                    // Three items: the two from Installed plus "Vision Help", with the unnamed
                    // file left out.
                    Assert.Equal(3, list.Items.Count);
                    Assert.Equal("Error: Could not load NI help component from " + bad, HelpState.Status(form));
                }
            }
        }

        [Fact]
        public void CatalogFolderThatIsNoCultureIsReportedAndSkipped()
        {
            using (var state = HelpState.Installed())
            {
                // "bogus" is a catalog folder whose name is not a culture.
                state.AddCatalog("bogus");
                using (var form = new Form1())
                {
                    Assert.Equal(2, HelpState.Get<ComboBox>(form, "msdnLocalesInstallComboBox").Items.Count);
                    Assert.Equal("Error: Invalid MSDN localization: bogus", HelpState.Status(form));
                    // Install stays enabled because valid locales remain.
                    Assert.True(HelpState.Get<Button>(form, "installButton").Enabled);
                }
            }
        }

        [Fact]
        public void MissingCatalogDisablesInstallAndLaunch()
        {
            // A bare HelpState has no help folders, catalogs or AppRoot until they are added.
            using (var state = new HelpState())
            {
                state.AddHelpFolder("help1", "Measurement Studio Help");
                // With no cultures, LocalStore is registered but no store or catalog folder is
                // created.
                state.AddCatalog();
                using (var form = new Form1())
                {
                    Assert.False(HelpState.Get<Button>(form, "installButton").Enabled);
                    Assert.False(HelpState.Get<Button>(form, "launchHelpLibManagerButton").Enabled);
                    // Only the start of the message is fixed.
                    Assert.StartsWith("Error: MSDN help catalog not found.", HelpState.Status(form));
                }
            }
        }

        [Fact]
        public void LaunchWithoutManagerExeShowsNotInstalled()
        {
            using (var state = HelpState.Installed())
            {
                // AppRoot points at the temp root, a folder without the manager program.
                state.SetAppRoot(state.Root);
                using (var form = new Form1())
                {
                    HelpState.Click(form, "launchHelpLibManagerButton_Click");
                    Assert.Equal("Error: HelpLibManager is not installed. Reinstall or repair MSDN help library.", HelpState.Status(form));
                }
            }
        }
    }
}
