/*
 * Holds string constants whose values match their own identifiers, usable as the styleKey argument
 * of TryGetStyle.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows.Styles
{
    public static class StyleKeys
    {
        /// <summary>
        /// Because these are const, each value is copied into calling assemblies at compile time,
        /// so changing a string means rebuilding them.
        /// </summary>
        public const string RadMenuItemNodeViewModelItemsContainerStyle = "RadMenuItemNodeViewModelItemsContainerStyle";

        public const string RadContextMenuScrollStyle = "RadContextMenuScrollStyle";

        public const string MapLocationPinPathHolderStyle = "MapLocationPinPathHolderStyle";

        public const string SquarePathHolderStyle = "SquarePathHolderStyle";

        public const string StarFilledPathHolderStyle = "StarFilledPathHolderStyle";

        public const string StarPathHolderStyle = "StarPathHolderStyle";

        public const string RadDockingPaneNoIconStyle = "RadDockingPaneNoIconStyle";

        public const string RadDockingPaneWithIconStyle = "RadDockingPaneWithIconStyle";

        public const string RadWindowWithIconStyle = "RadWindowWithIconStyle";
    }
}
