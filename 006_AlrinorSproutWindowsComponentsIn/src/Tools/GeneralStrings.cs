namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools
{
    /// <summary>
    /// Automation ids of the graphics menu items every infrastructure view offers.
    /// </summary>
    internal static class GeneralStrings
    {
        public const string ReloadGraphics = "ReloadGraphics";

        public const string ResetCamera = "ResetCamera";
    }
}
