namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Automation id (and prefix of the per-group ids) of the image group viewer entries; the value is its own name.
        /// </summary>
        private const string ImageGroupContext = nameof(ImageGroupContext);

        /// <summary>
        /// Automation id (and prefix of the per-group ids) of the new image group point entries; the value is its own name.
        /// </summary>
        private const string NewImageGroupPointContext = nameof(NewImageGroupPointContext);

        /// <summary>
        /// Automation ids of the adjustment use and do-not-use entries; each value is its own name.
        /// </summary>
        private const string SymbolsEntity = nameof(SymbolsEntity);

        private const string SymbolsIgnore = nameof(SymbolsIgnore);

        /// <summary>
        /// Automation id and image key of the recover (undelete) entry; each value is its own name.
        /// </summary>
        private const string UnDeleteMenuItemIconKey = nameof(UnDeleteMenuItemIconKey);

        private const string UnDeleteMenuItemText = nameof(UnDeleteMenuItemText);
    }
}
