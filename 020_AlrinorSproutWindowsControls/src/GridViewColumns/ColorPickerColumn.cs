namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    using System.Windows;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    /// <summary>
    /// Implements a grid view color palette column that can be used for styling.
    /// </summary>
    public class ColorPickerColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="MainPalette"/> property.
        /// </summary>
        public static readonly DependencyProperty MainPaletteProperty =
            DependencyProperty.Register("MainPalette", typeof(ColorPreset), typeof(ColorPickerColumn), new PropertyMetadata(null));

        /// <summary>
        /// The main color palette.
        /// </summary>
        public ColorPreset MainPalette
        {
            // This is null unless it is set. The edit element receives that null through its
            // binding.
            get { return (ColorPreset)this.GetValue(MainPaletteProperty); }
            set { this.SetValue(MainPaletteProperty, value); }
        }

        /// <summary>
        /// Creates the editing element for this cell.
        /// </summary>
        /// <param name="cell">
        /// The cell.
        /// </param>
        /// <param name="dataItem">
        /// The data item.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="System.Windows.Controls.FrameworkElement" /> class.
        /// </returns>
        public override System.Windows.FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var destination = new ColorEditorElement();
            // The cell's bound value is shared by the editor and the display element. Both bind
            // through CreateBindingObject, so edits flow back to the data item.
            destination.SetBinding(ColorEditorElement.SelectedColorProperty, this.CreateBindingObject(dataItem));
            // The palette is bound one-way from the column. Changing MainPalette on the column
            // updates open editors, while the editors cannot change the column's palette.
            destination.SetBinding(ColorEditorElement.MainPaletteProperty, new System.Windows.Data.Binding("MainPalette") { Source = this, Mode = System.Windows.Data.BindingMode.OneWay });

            return destination;
        }

        /// <summary>
        /// Creates the drawing element for this cell.
        /// </summary>
        /// <param name="cell">
        /// The cell.
        /// </param>
        /// <param name="dataItem">
        /// The data item.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="System.Windows.Controls.FrameworkElement" /> class.
        /// </returns>
        public override System.Windows.FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var destination = new ColorDisplayElement();
            // The display element gets no palette. It only shows the selected colour.
            destination.SetBinding(ColorDisplayElement.SelectedColorProperty, this.CreateBindingObject(dataItem));

            return destination;
        }
    }
}
