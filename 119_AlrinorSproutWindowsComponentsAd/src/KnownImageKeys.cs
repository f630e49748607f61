namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    /// <summary>
    /// Image keys of the adjustment settings pages.
    /// </summary>
    public static class KnownImageKeys
    {
        public const string Adjustment = "Adjust32";
        public const string Accuracy = "Accuracy32";
    }
}
