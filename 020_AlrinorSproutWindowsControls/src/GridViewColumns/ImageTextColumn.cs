using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using Alrinor.Sprout.Windows.Controls.Button;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Controls.Converter;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    ///	<summary>
    ///	A ListView column that is displayed
    ///	according to the data bound to it.
    ///	In particular, it displays an <see cref="Image"/>
    ///	control, whose <see cref="Image.Source"/> property
    ///	is bound according to the <see cref="ImageBinding"/> property;
    ///	and next to the image a <see cref="TextBlock"/> control,
    ///	whose <see cref="TextBlock.Text"/> property 
    ///	is bound according to the <see cref="TextBinding"/> property.
    ///	</summary>
    public class ImageTextColumn : GridViewBoundColumnBase
    {
        private readonly DynamicResourceProvider m_resources = new DynamicResourceProvider();

        ///	<summary>
        ///	Binding that points to the property that is displayed
        ///	as an <see cref="Image"/>.
        ///	</summary>
        public Binding ImageBinding { get; set; }

        public Binding ImageToolTipBinding { get; set; }

        public Binding TextBinding { get; set; }

        private Binding m_hasItemsVisibilityBinding = new Binding();
        public Binding HasItemsIndicatorVisibilityBinding
        {
            get { return m_hasItemsVisibilityBinding; }
            set { m_hasItemsVisibilityBinding = value; }
        }

        ///	<summary>
        ///	Creates the (read-only) cell layout for the ListView row items.
        ///	</summary>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Three columns: a fixed 20-pixel column, a star column taking the remaining width,
            // and another fixed 20-pixel column.
            Grid root = new Grid();
            root.SetResourceReference(Panel.BackgroundProperty, ControlBrushes.DefaultBackgroundBrushKey);
            ColumnDefinition column1 = new ColumnDefinition {Width = new GridLength(20)};
            ColumnDefinition column2 = new ColumnDefinition();
            ColumnDefinition column3 = new ColumnDefinition { Width = new GridLength(20) };
            root.ColumnDefinitions.Add(column1);
            root.ColumnDefinitions.Add(column2);
            root.ColumnDefinitions.Add(column3);

            // The image is capped at 16 pixels in height and set to 16 in width, so it fits inside
            // the 20-pixel column.
            Image image = new Image();
            image.MaxHeight = 16;
            image.Width = 16;
            image.Stretch = Stretch.UniformToFill;

            // Without an ImageBinding the image stays in the layout with no source, so the third
            // column keeps its 20 pixels either way.
            if (ImageBinding != null)
                image.SetBinding(Image.SourceProperty, ImageBinding);

            // Column index 2 is the third, right-hand 20-pixel column.
            Grid.SetColumn(image, 2);
            root.Children.Add(image);

            // Without a TextBinding the cell holds only the image.
            if (TextBinding != null)
            {
                TbCellTextBlock textBlock = new TbCellTextBlock();
                textBlock.Margin = new Thickness(3, 0, 3, 0);
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.SetBinding(TextBlock.TextProperty, TextBinding);

                // The image tooltip is attached to the text block, not to the image.
                if (ImageToolTipBinding != null)
                    textBlock.SetBinding(TextBlock.ToolTipProperty, ImageToolTipBinding);

                // The text stays in column 0 and spans two columns, covering the left fixed column
                // and the star column but never the image column.
                Grid.SetColumnSpan(textBlock, 2);

                root.Children.Add(textBlock);
            }
            return root;
        }

        ///	<summary>
        ///	Creates the editor for the <see cref="ImageTextColumn"/> column.
        ///	Since there isn't a built-in control to edit such a column,
        ///	we simply return here a non-editable <see cref="CheckBox"/>.
        ///	</summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // no editor necessary, just use a dummy checkbox
            return new SproutCheckBox(ButtonSize.Standard);
        }
    }
}
