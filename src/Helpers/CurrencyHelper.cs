/*
 * Turns loose values into decimals, treating null or whitespace text as 0.00, and rounds nullable
 * amounts to cents, with null giving 0.
 */
using System;

namespace BrideRen.Helpers
{
    public class CurrencyHelper
    {
        public static decimal GetValue(Object? pValue)
        {
            if (pValue == null)
                return 0.00m;
            else if (pValue.ToString().Trim() == "")
                return 0.00m;
            else
                return Convert.ToDecimal(pValue);
        }

        public static decimal NearestCent(decimal? pValue)
        {
            if (pValue != null)
                return Math.Round(pValue.Value, 2, MidpointRounding.AwayFromZero);
            else
                return 0;
        }
    }
}
