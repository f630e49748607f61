namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    /// Defaults of a selectable item drawn in a designer.
    /// </summary>
    public static class SelectableDesignerItem
    {
        /// <summary>
        /// The stroke thickness, in pixels, of an item that sets none: the thinnest supported one.
        /// </summary>
        public const int DefaultStrokeThickness = 1;
    }
}
