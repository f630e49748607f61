namespace Alrinor.Sprout.Windows.Components.Gnss
{
    /// <summary>
    /// Names of the time units the GNSS time parameter settings offer.
    /// </summary>
    internal static class ComponentResources
    {
        public const string String_Microseconds = "Microseconds";
        public const string String_Milliseconds = "Milliseconds";
        public const string String_Seconds = "Seconds";
    }
}
