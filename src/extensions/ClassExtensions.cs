/*
 * Parses an object's string form as an int, giving null when non-numeric or out of range.
 */
using System;

namespace PowerShellScriptRunner.extensions
{
    static class ClassExtensions
    {
        internal static int? TryGetNumber<T>(this T obj) where T: class
        {
            int number;
            // Int32.TryParse accepts surrounding whitespace and a sign, so " -7 " yields -7.
            if (Int32.TryParse(obj.ToString(), out number))
                return number;
            return null;
        }

        internal static bool IsNumber<T>(this T obj) where T: class
        {
            return obj.TryGetNumber().HasValue;
        }
    } 
}
