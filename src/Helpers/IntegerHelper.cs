/*
 * Converts loosely typed form values to integers with -1 meaning nothing chosen:
 * GetValueForDropDownList turns null into -1, and GetValue and IsNull turn -1 back into null or a
 * caller-given fallback.
 */
using System;

namespace BrideRen.Helpers
{
    public class IntegerHelper
    {
        public static int? GetValueForDropDownList(Object? pValue)
        {
            if (pValue == null)
                return -1;
            else
                return Convert.ToInt32(pValue);
        }


        public static int? GetValue(Object? pValue)
        {
            if (pValue == null)
                return null;
            else if (pValue.ToString().Trim() == "")
                return null;
            else if (Convert.ToInt32(pValue) == -1)
                return null;
            else
                return Convert.ToInt32(pValue);
        }

        public static int IsNull(Object? pValue, int pNullValue)
        {
            if (pValue == null)
                return pNullValue;
            else if (Convert.ToInt32(pValue) == -1)
                return pNullValue;
            else
                return Convert.ToInt32(pValue);
        }
    }
}
