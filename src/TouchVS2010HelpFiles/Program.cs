/*
 * Moves the last-write time of six named cab files ten minutes later. The files are in the folder
 * given as the first argument, and any file whose update throws is skipped so the rest still get
 * updated.
 */
using System;
using System.IO;

namespace TouchVS2010HelpFiles
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args == null || args.Length == 0) { return; }

            // Removes any trailing quote characters, so an argument like C:\Help\" becomes
            // C:\Help\.
            String path = args[0].TrimEnd('"');
            String[] cabFilenames = new String[]{"Boilerplate.cab", "Deployment.cab", "DevelopingMStudio.cab", "Main.cab", "MStudioError.cab", "NINETMain.cab"};
            String fullCabFilename;
            DateTime lastWriteTime;
            foreach (String cabFilename in cabFilenames)
            {
                try
                {
                    fullCabFilename = Path.Combine(path, cabFilename);
                    lastWriteTime = File.GetLastWriteTime(fullCabFilename);
                    // The shift is relative to each file's own last-write time, so repeated runs keep
                    // adding ten minutes.
                    File.SetLastWriteTime(fullCabFilename, lastWriteTime.AddMinutes(10));
                }
                catch
                {
                    
                }
            }
        }
    }
}
