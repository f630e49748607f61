namespace RuntimeGuards
{
    /// <summary>
    /// Class ResetGuard.
    /// </summary>
    internal class ResetGuard
    {
        /// <summary>
        /// The guard flag.
        /// </summary>
        private static bool flag;

        /// <summary>
        /// Resets the guard.
        /// </summary>
        internal static void Reset()
        {
        }
    }
}
