/*
 * Maps true to byte 1 and false to 0, and reads a nullable bool as true only when it holds true,
 * so null gives false.
 */
using System;

namespace BrideRen.Helpers
{
    public class BooleanHelper
    {
        public static byte GetByte(bool pValue)
        {
            if (pValue)
                return 1;
            else
                return 0;
        }

        public static Boolean GetBoolean(bool? pValue)
        {
            if (pValue == true)
                return true;
            else
                return false;
        }
    }
}
