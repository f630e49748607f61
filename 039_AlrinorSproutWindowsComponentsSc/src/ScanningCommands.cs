using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Names of the clipping commands the scanning component registers (the keys the view group and the graphics view bar execute).
    /// </summary>
    internal static class ScanningCommands
    {
        public const string ApplyClipping = ApplicationCommandKeys.ToggleApplyClippings;
        public const string DiscardClipping = ApplicationCommandKeys.DiscardClippings;
    }
}
