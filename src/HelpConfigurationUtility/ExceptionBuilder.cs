/*
 * Builds the InvalidOperationException objects the utility throws for a missing install, a bad
 * MSHA file or an empty selection. Callers throw the returned object, and their catch blocks show
 * its Message to the user, so each text also tells the user what to do.
 */
using System;

namespace HelpConfigurationUtility
{
    public class ExceptionBuilder
    {
        public static Exception MStudioNotInstalled()
        {
            return new InvalidOperationException("Could not locate Measurement Studio installation. Reinstall or repair Measurement Studio.");
        }
        /// <summary>
        /// The name is inserted as given; MStudioHelpComponent passes the file's full path.
        /// </summary>
        public static Exception InvalidMshaFile(string filename)
        {
            return new InvalidOperationException(string.Format("Invalid MSHA file: {0}", filename));
        }
        public static Exception HelpLibManagerNotInstalled()
        {
            return new InvalidOperationException("HelpLibManager is not installed. Reinstall or repair MSDN help library.");
        }
        public static Exception MsdnHelpCatalogNotFound()
        {
            return new InvalidOperationException("MSDN help catalog not found. Reinstall or repair MSDN help library.");
        }
        public static Exception NoHelpComponentsSelected()
        {
            return new InvalidOperationException("No valid help components selected.");
        }
        public static Exception NoLocaleSelected()
        {
            return new InvalidOperationException("No valid MSDN localization selected.");
        }
    }
}
