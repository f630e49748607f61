using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Names of the scan group commands the scanning component registers (the keys its menus and ribbon groups execute).
    /// </summary>
    internal static class ScanningCommandNames
    {
        public const string CreateNewScanGroupCommandName = ApplicationCommandKeys.CreateObjectScanGroup;
        public const string AddItemsToNewScanGroupCommandName = ApplicationCommandKeys.AddItemsToNewScanGroup;
        public const string AddItemsToScanGroupCommandName = ApplicationCommandKeys.AddItemsToScanGroup;
        public const string RemoveItemsFromScanGroupName = ApplicationCommandKeys.RemoveItemsFromScanGroup;
        public const string AddScanToScanGroupCommandName = ApplicationCommandKeys.AddToScanGroup;
        public const string RemoveScanFromScanGroupCommandName = ApplicationCommandKeys.RemoveFromScanGroup;
    }
}
