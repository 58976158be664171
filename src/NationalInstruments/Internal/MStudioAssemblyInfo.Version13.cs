/*
 * Holds a version string and a start and end date; IsBetaExpired returns true when the local clock
 * is at or past the end date or before the start date.
 */
using System;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
		public const string Version = "9.0.40.395";

        internal static readonly DateTime StartDate = new DateTime(2010, 2, 1);
        internal static readonly DateTime ExpireDate = new DateTime(2011, 5, 1);

        public static bool IsBetaExpired()
        {
            DateTime currentDate = DateTime.Now;
            return (currentDate >= ExpireDate) || (currentDate < StartDate);
        }
    }
}
