/*
 * Calls the TouchVS2010HelpFiles program's private static Main through reflection. It then checks
 * which .cab files in a temporary folder get their last-write times moved forward and by how much.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace HelpConfigurationUtility.Tests
{
    public class TouchVS2010HelpFilesTests
    {
        /// <summary>
        /// Args is wrapped in an object array so that the whole string array is passed as Main's
        /// single parameter.
        /// </summary>
        private static void RunTouch(params string[] args)
        {
            Assembly.Load("TouchVS2010HelpFiles").GetType("TouchVS2010HelpFiles.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        [Fact]
        public void MovesWriteTimeOfExistingCabFilesTenMinutesLater()
        {
            string dir = Path.Combine(Path.GetTempPath(), "touch-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // A fixed timestamp lets the shifted time be compared exactly: 03:04:05 becomes
                // 03:14:05.
                var before = new DateTime(2020, 1, 2, 3, 4, 5);
                foreach (string name in new[] { "Main.cab", "NINETMain.cab", "Other.cab" })
                {
                    File.WriteAllText(Path.Combine(dir, name), name);
                    File.SetLastWriteTime(Path.Combine(dir, name), before);
                }

                // With no arguments, Main changes nothing.
                RunTouch();
                Assert.Equal(before, File.GetLastWriteTime(Path.Combine(dir, "Main.cab")));

                // The folder argument ends in a stray double quote, and Main still finds the
                // folder.
                RunTouch(dir + "\"");

                Assert.Equal(before.AddMinutes(10), File.GetLastWriteTime(Path.Combine(dir, "Main.cab")));
                Assert.Equal(before.AddMinutes(10), File.GetLastWriteTime(Path.Combine(dir, "NINETMain.cab")));
                // Only the two named files move; Other.cab keeps its time.
                Assert.Equal(before, File.GetLastWriteTime(Path.Combine(dir, "Other.cab")));
                // Touching does not create a missing Deployment.cab.
                Assert.False(File.Exists(Path.Combine(dir, "Deployment.cab")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
