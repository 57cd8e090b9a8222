using System;

namespace BrideRen.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// Null gives an empty string; any other text is trimmed.
        /// </summary>
        public static string GetValue(this string? pValue)
        {
            if (pValue == null)
                return "";
            else
                return pValue.Trim();
        }
        /// <summary>
        /// -1 is the "none" choice of a drop-down list and gives null, as in IntegerHelper.
        /// </summary>
        public static long? GetValue(this long? pValue)
        {
            if (pValue == null || pValue == -1)
                return null;
            else
                return pValue;
        }
    }
}
