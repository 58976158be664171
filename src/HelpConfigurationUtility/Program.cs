/*
 * Runs the main form on a single-threaded apartment thread with visual styles turned on, until the
 * form is closed.
 */
using System;
using System.Windows.Forms;

namespace HelpConfigurationUtility
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
