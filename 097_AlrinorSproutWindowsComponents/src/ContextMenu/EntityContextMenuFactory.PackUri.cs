namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// The pack URI root of this assembly's images.
        /// </summary>
        private const string PackUriComponents = ImageResourceFunctions.PackUriComponents;

        /// <summary>
        /// The pack URI root of the chart images.
        /// </summary>
        private const string PackUriMacroSprout = ImageResourceFunctions.PackUriComponents;
    }
}
