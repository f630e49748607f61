/*
 * Shows a cell as an optional image, a text label and an optional drill-down button, laid out in a
 * three-column Grid. The image, its tooltip and the button's visibility each come from optional
 * Bindings, and clicking the button raises a Caliburn.Micro action with the button as argument.
 * Display and edit use the same element, and a Grid already built by this column is kept and only
 * re-measured.
 */
using Alrinor.Sprout.Windows.Controls.Converters;
using Alrinor.Sprout.Windows.Controls.Primitives;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Button = Alrinor.Sprout.Windows.Controls.Primitives.Button;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ImageTextColumn : ConverterBaseColumn
    {
        /// <summary>
        /// A per-instance marker stored in the Grid's Tag, so a Grid built by a different column is
        /// never mistaken for this one's content.
        /// </summary>
        private readonly string imageTextColumnContentId = Guid.NewGuid().ToString();
        /// <summary>
        /// Looks up the drill-down icon by resource key when the button is created.
        /// </summary>
        private readonly DynamicResourceProvider dynamicResourceProvider = new DynamicResourceProvider();
        private Binding hasItemsIndicatorVisibilityBinding;
        private Binding imageBinding;
        private Binding imageToolTipBinding;

        public Binding HasItemsIndicatorVisibilityBinding
        {
            get
            {
                return this.hasItemsIndicatorVisibilityBinding;
            }

            set
            {
                if (this.hasItemsIndicatorVisibilityBinding == value)
                {
                    return;
                }

                this.hasItemsIndicatorVisibilityBinding = value;
                this.OnPropertyChanged(nameof(HasItemsIndicatorVisibilityBinding));
            }
        }

        public Binding ImageBinding
        {
            get
            {
                return this.imageBinding;
            }

            set
            {
                if (this.imageBinding == value)
                {
                    return;
                }

                this.imageBinding = value;
                this.OnPropertyChanged(nameof(ImageBinding));
            }
        }

        public Binding ImageToolTipBinding
        {
            get
            {
                return this.imageToolTipBinding;
            }

            set
            {
                if (this.imageToolTipBinding == value)
                {
                    return;
                }

                this.imageToolTipBinding = value;
                this.OnPropertyChanged(nameof(ImageToolTipBinding));
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Edit mode shows exactly the display content, so entering edit changes nothing
            // visible.
            return this.CreateCellElement(cell, dataItem);
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Check to see if we have added our particular cell content already; otherwise create it.
            // This is required since this method might be called multiple times (and possibly on a background thread)
            var panel = cell.Content as Grid;

            // Only a Grid carrying this column's marker is reused; anything else in the cell is
            // replaced with freshly built content.
            if (panel == null || !Equals(panel.Tag, this.imageTextColumnContentId))
            {
                panel = new Grid();
                panel.Tag = this.imageTextColumnContentId;

                var iconColumn = new ColumnDefinition { Width = GridLength.Auto };
                var textColumn = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                // Icon and indicator size to their content, and the text takes the remaining
                // width.
                var indicatorColumn = new ColumnDefinition { Width = GridLength.Auto };

                panel.ColumnDefinitions.Add(iconColumn);
                panel.ColumnDefinitions.Add(textColumn);
                panel.ColumnDefinitions.Add(indicatorColumn);

                // Without an ImageBinding no image is added, and column 0 stays empty with zero
                // width.
                if (this.ImageBinding != null)
                {
                    var icon = new Image
                    {
                        Stretch = System.Windows.Media.Stretch.None
                    };

                    icon.SetBinding(Image.SourceProperty, this.ImageBinding);

                    if (this.ImageToolTipBinding != null)
                    {
                        icon.SetBinding(FrameworkElement.ToolTipProperty, this.ImageToolTipBinding);
                    }

                    Grid.SetColumn(icon, 0);
                    panel.Children.Add(icon);
                }

                var label = this.CreateTextBlock(cell, dataItem, HorizontalAlignment.Left, false);
                // Three units of space on each side keep the text clear of the icon and the
                // indicator.
                label.Margin = new Thickness(3, 0, 3, 0);
                Grid.SetColumn(label, 1);
                panel.Children.Add(label);

                if (this.HasItemsIndicatorVisibilityBinding != null)
                {
                    // The button starts Hidden, which keeps its column width reserved, until the
                    // visibility binding below supplies a value.
                    var arrow = new Button { Image = this.dynamicResourceProvider.Convert("ObjectInspectorDrillDownIcon9", typeof(string), null, System.Globalization.CultureInfo.InvariantCulture) as System.Windows.Media.ImageSource, Visibility = Visibility.Hidden, Margin = new Thickness(8, 2, 4, 0), VerticalAlignment = VerticalAlignment.Bottom, Size = Alrinor.Sprout.Windows.Controls.Primitives.ButtonSize.VerySmall };
                    
                    // Routes the button's Click to an OnDrillDownClick action and passes the
                    // button itself as the argument.
                    Caliburn.Micro.Message.SetAttach(arrow, "[Event Click] = [Action OnDrillDownClick($this)];");
                    arrow.SetBinding(UIElement.VisibilityProperty, this.HasItemsIndicatorVisibilityBinding);
                    Grid.SetColumn(arrow, 2);
                    panel.Children.Add(arrow);
                }
            }
            else
            {
                // A reused Grid keeps its existing children and bindings; changes to the binding
                // properties after it was built do not reach it.
                panel.InvalidateMeasure();
            }

            return panel;
        }
    }
}
