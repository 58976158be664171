/*
 * Builds what Form1 reads on a Windows host: the help-component, LocalStore and AppRoot keys in
 * Mono's file registry (MONO_REGISTRY_PATH, set by the test command), the .msha folders, the
 * catalog folders and the helpLibManager.exe stand-in from stubs/. Also drives Form1 through its
 * private controls and handlers, and closes the message boxes that ShowError opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HelpConfigurationUtility.Tests
{
    public sealed class HelpState : IDisposable
    {
        private const string HelpKey = @"SOFTWARE\WOW6432node\National Instruments\Measurement Studio\VS2010\DotNET\Help";
        // A 64-bit Windows keeps both Help Library values under WOW6432node.
        private const string LocalStoreKey = @"SOFTWARE\WOW6432node\Microsoft\Help\v1.0";
        private const string AppRootKey = LocalStoreKey;

        public static readonly string StubsDir = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(HelpState).Assembly.Location), "..", "..", "..", "..", "..", "stubs"));

        public readonly string Root = Path.Combine(Path.GetTempPath(), "hcu-test-" + Guid.NewGuid().ToString("N"));
        public readonly string ManagerLog;
        private readonly System.Windows.Forms.Timer _dialogCloser = new System.Windows.Forms.Timer { Interval = 50 };

        public HelpState()
        {
            Directory.CreateDirectory(Root);
            ManagerLog = Path.Combine(Root, "helpLibManager.log");
            Environment.SetEnvironmentVariable("HELPLIBMANAGER_LOG", ManagerLog);
            ClearRegistry();
            // Makes a control used off its UI thread throw, as Windows does under a debugger.
            Control.CheckForIllegalCrossThreadCalls = true;
            // ShowError opens a modal box; it is closed on the thread that owns it.
            _dialogCloser.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.BeginInvoke(new Action(form.Close));
                }
            };
            _dialogCloser.Start();
        }

        /// <summary>Registers a help folder holding .msha files whose display names are given; null writes one without a name.</summary>
        public string AddHelpFolder(string subkey, params string[] names)
        {
            string dir = Path.Combine(Root, subkey);
            Directory.CreateDirectory(dir);
            for (int i = 0; i < names.Length; i++)
            {
                string details = names[i] == null ? "" : string.Format("<span class=\"name\">{0}</span>", names[i]);
                File.WriteAllText(Path.Combine(dir, "component" + i + ".msha"), string.Format(
                    "<html xmlns=\"http://www.w3.org/1999/xhtml\"><body><div class=\"details\">{0}</div></body></html>", details));
            }
            using (RegistryKey key = LocalMachine.CreateSubKey(HelpKey + @"\" + subkey))
            {
                key.SetValue(string.Empty, dir);
            }
            return dir;
        }

        public void AddCatalog(params string[] cultures)
        {
            string store = Path.Combine(Root, "store");
            foreach (string culture in cultures)
            {
                Directory.CreateDirectory(Path.Combine(store, "catalogs", "VS", "100", culture));
            }
            using (RegistryKey key = LocalMachine.CreateSubKey(LocalStoreKey))
            {
                key.SetValue("LocalStore", store);
            }
        }

        public void SetAppRoot(string dir)
        {
            using (RegistryKey key = LocalMachine.CreateSubKey(AppRootKey))
            {
                key.SetValue("AppRoot", dir);
            }
        }

        /// <summary>Two components, en-US and de-DE, and the manager stand-in: the state every job starts from.</summary>
        public static HelpState Installed()
        {
            var state = new HelpState();
            state.AddHelpFolder("help1", "Measurement Studio Help");
            state.AddHelpFolder("help2", "DAQmx .NET Help");
            state.AddCatalog("en-US", "de-DE");
            state.SetAppRoot(Path.Combine(StubsDir, "HelpLibrary"));
            return state;
        }

        public string[] ManagerCalls()
        {
            return File.Exists(ManagerLog) ? File.ReadAllLines(ManagerLog) : new string[0];
        }

        public static T Get<T>(Form1 form, string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static string Status(Form1 form)
        {
            return Get<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text;
        }

        public static void Click(Form1 form, string handler)
        {
            typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Shows the form, clicks Install and pumps messages until the worker thread gives the controls back.</summary>
        public static void Install(Form1 form)
        {
            form.Show();
            Click(form, "installButton_Click");
            Button close = Get<Button>(form, "closeButton");
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!close.Enabled && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static RegistryKey LocalMachine
        {
            get { return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64); }
        }

        public void Dispose()
        {
            _dialogCloser.Dispose();
            ClearRegistry();
            Directory.Delete(Root, true);
        }

        private static void ClearRegistry()
        {
            using (RegistryKey software = LocalMachine.OpenSubKey("SOFTWARE", true))
            {
                if (software != null)
                {
                    software.DeleteSubKeyTree("WOW6432node", false);
                    software.DeleteSubKeyTree("Microsoft", false);
                }
            }
        }
    }
}
