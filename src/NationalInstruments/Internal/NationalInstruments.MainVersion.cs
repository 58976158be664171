/*
 * Defines the beta window and reports whether the local time falls outside it.
 */
using System;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        internal readonly static DateTime StartDate = new DateTime(2010, 11, 1);
        internal readonly static DateTime ExpireDate = new DateTime(2011, 9, 1);
        public const string Version = "9.1.40.154";
        
        public static bool IsBetaExpired()
        {
            DateTime now = DateTime.Now;
            // The expiry date itself counts as expired, as does any time before the start.
            return now >= ExpireDate || now < StartDate;
        }
    }
}
