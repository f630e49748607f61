namespace Alrinor.Sprout.Utility.Assertions
{
    using System;

    /// <summary>
    /// Checks of arguments that callers must meet.
    /// </summary>
    public static class Requires
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when <paramref name="value"/> is <c>null</c>.
        /// </summary>
        public static void NotNull(object value, string parameterName)
        {
            if (value == null)
                throw new ArgumentNullException(parameterName);
        }
    }
}
