namespace Alrinor.Sprout.Dom
{
    using System;

    /// <summary>
    /// Argument checks that throw on a violated precondition.
    /// </summary>
    internal static class Ensure
    {
        internal static class Argument
        {
            public static void IsNotNull(object value)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
            }
        }
    }
}
