using System;

namespace BrideRen.Helpers
{
    public class DateHelper
    {
        /// <summary>
        /// The current time in the named zone; "PST" is the Pacific zone, daylight saving included.
        /// </summary>
        public static DateTime GetLocalTime(string pTimeZone)
        {
            string id = pTimeZone == "PST" ? "America/Los_Angeles" : pTimeZone;
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(id));
        }
        /// <summary>
        /// Keeps the date and drops the time of day; null stays null.
        /// </summary>
        public static DateTime? RemoveTime(DateTime? pValue)
        {
            return pValue?.Date;
        }
        /// <summary>
        /// DateTime.MinValue, the value of an unset date, counts as no date.
        /// </summary>
        public static DateTime? GetValue(DateTime? pValue)
        {
            if (pValue == null || pValue == DateTime.MinValue)
                return null;
            else
                return pValue;
        }
    }
}
