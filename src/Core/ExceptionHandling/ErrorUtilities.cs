/*
 * Argument guards: a null value throws ArgumentNullException and an empty string throws
 * ArgumentException, each naming the parameter.
 */
using System;

namespace Intuit.Jalrato.Map.Core.ExceptionHandling
{
    internal static class ErrorUtilities
    {
        public static void ValidateArgumentsNotNull(String name, object value)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static void ValidateArgumentsNotEmptyOrNull(String name, String value)
        {
            // Checked first so a null string never reaches value.Length.
            ValidateArgumentsNotNull(name, value);
            if (value.Length == 0)
                throw new ArgumentException(name + " must not be empty", name);
        }
    }
}
