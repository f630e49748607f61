namespace Alrinor.Sprout.Utility
{
    using System.Diagnostics;

    public static partial class Diagnostics
    {
        /// <summary>
        /// Stops in the debugger, where one is attached, at a state the caller holds for wrong.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Break()
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
