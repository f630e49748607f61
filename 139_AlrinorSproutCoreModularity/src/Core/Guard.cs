/*
 * Static argument checks that throw before a caller goes on; the string check reuses the null
 * check, so both report the same argument name.
 */
namespace Alrinor.Sprout.Core
{
    using System;

    /// <summary>
    /// Argument checks that throw the standard argument exceptions.
    /// </summary>
    public static class Guard
    {
        public static void ArgumentNotNull(object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>Returns the checked value.</summary>
        public static string ArgumentNotNullOrEmptyString(string argument, string argumentName)
        {
            ArgumentNotNull(argument, argumentName);
            // Runs only after the null check, so Length is never read on null; an empty string
            // throws ArgumentException, while whitespace passes.
            if (argument.Length == 0)
            {
                throw new ArgumentException("The value must not be empty.", argumentName);
            }

            return argument;
        }
    }
}
