using System;
using NationalInstruments.Internal;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        internal static readonly DateTime StartDate = new DateTime(2012, 7, 1);
        
        internal static readonly DateTime ExpireDate = new DateTime(2013, 5, 1);

        public const string Version = "13.0.40.167";

        /// <summary>
        /// Checks if the beta has expired.
        /// </summary>
        public static bool IsBetaExpired()
        {
            DateTime now = DateTime.Now;
            return now >= ExpireDate || now < StartDate;
        }        
    }
}
