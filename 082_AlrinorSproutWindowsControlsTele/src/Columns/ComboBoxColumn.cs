/*
 * A grid column that shows a text value with a small drop-down sign and edits it with a
 * RadComboBox. The items source, selected value and their paths are stored as bindings and strings
 * that raise change notifications, and each is applied to a new combo box only when set. The
 * display cell is a three-column Grid built once per cell and reused afterwards. The sign's
 * visibility comes from an inverted copy of the column's read-only binding. Filtering is turned
 * off in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

using Alrinor.Sprout.Windows;

using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using Geo = System.Windows.GridUnitType;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ComboBoxColumn : ConverterBaseColumn
    {
        private string displayMemberPath;
        private Binding itemsSource;
        private Binding selectedValue;
        private string selectedValuePath;
        private readonly InvertedBooleanToVisibilityConverter invertedBooleanToVisibilityConverter = new InvertedBooleanToVisibilityConverter();

        public ComboBoxColumn()
        {
            IsFilterable = false;
            ShowDistinctFilters = false;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        public string DisplayMemberPath
        {
            get { return displayMemberPath; }
            set
            {
                // An equal value returns early, so no change notification is raised; the other
                // setters follow the same rule.
                if (displayMemberPath == value)
                    return;

                displayMemberPath = value;
                OnPropertyChanged(nameof(DisplayMemberPath));
            }
        }

        public Binding ItemsSource
        {
            get { return itemsSource; }
            set
            {
                if (itemsSource == value)
                    return;

                itemsSource = value;
                OnPropertyChanged(nameof(ItemsSource));
            }
        }

        public Binding SelectedValue
        {
            get { return selectedValue; }
            set
            {
                if (selectedValue == value)
                    return;

                selectedValue = value;
                OnPropertyChanged(nameof(SelectedValue));
            }
        }

        public string SelectedValuePath
        {
            get { return selectedValuePath; }
            set
            {
                if (selectedValuePath == value)
                    return;

                selectedValuePath = value;
                OnPropertyChanged(nameof(SelectedValuePath));
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var editElement = new RadComboBox { VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch, Padding = new Thickness(4, 0, 0, 0) };
            if (itemsSource != null)
                editElement.SetBinding(ItemsControl.ItemsSourceProperty, itemsSource);
            if (selectedValue != null)
                editElement.SetBinding(Selector.SelectedValueProperty, selectedValue);
            if (!string.IsNullOrEmpty(displayMemberPath))
                editElement.DisplayMemberPath = displayMemberPath;
            if (!string.IsNullOrEmpty(selectedValuePath))
                editElement.SelectedValuePath = selectedValuePath;
            // Opening the list at once shows the choices as soon as the editor is created.
            editElement.IsDropDownOpen = true;
            return editElement.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A Grid already in the cell is reused as it is and only re-measured; a new one is
            // built only when the content is missing or of another type.
            if (!(cell.Content is Grid gridPanel))
            {
                gridPanel = new Grid();
                // Star width for the text, 8 pixels to match the sign's width, then a 2-pixel gap
                // at the right edge.
                gridPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, Geo.Star) });
                gridPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8) });
                gridPanel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2) });

                var textBlock = this.CreateTextBlock(cell, dataItem, HorizontalAlignment.Left);
                Grid.SetColumn(textBlock, 0);
                gridPanel.Children.Add(textBlock);

                // The brush and geometry are shared by all cells; Fill stretches the geometry into
                // the 8 by 4 box.
                var comboSign = new Border { Width = 8, Height = 4, Child = new Path { Data = Geometry.Value, Stretch = Stretch.Fill, Fill = ForegroundBrush.Value } };
                Grid.SetColumn(comboSign, 1);
                gridPanel.Children.Add(comboSign);

                if (IsReadOnlyBinding != null)
                {
                    // Copies only the path and the listed settings of the read-only binding, so it
                    // resolves against the sign's inherited data context, and uses the inverted
                    // converter so the sign's visibility follows the opposite of the read-only
                    // value.
                    var binding = new Binding
                        {
                            Mode = IsReadOnlyBinding.Mode,
                            NotifyOnValidationError = IsReadOnlyBinding.NotifyOnValidationError,
                            ValidatesOnExceptions = IsReadOnlyBinding.ValidatesOnExceptions,
                            UpdateSourceTrigger = IsReadOnlyBinding.UpdateSourceTrigger,
                            Converter = invertedBooleanToVisibilityConverter,
                            Path = new PropertyPath(IsReadOnlyBinding.Path.Path)
                        };
                    comboSign.SetBinding(UIElement.VisibilityProperty, binding);
                }
            }
            else
            {
                gridPanel.InvalidateMeasure();
            }
            return gridPanel;
        }

        /// <summary>
        /// Looked up by key on first use, so Application.Current must exist and hold a
        /// "ForegroundBrush" resource by the time the first cell is built; FindResource throws if
        /// the key is missing.
        /// </summary>
        private static readonly System.Lazy<System.Windows.Media.Brush> ForegroundBrush = new System.Lazy<System.Windows.Media.Brush>(() => (System.Windows.Media.Brush)Application.Current.FindResource("ForegroundBrush"));

        private static readonly System.Lazy<System.Windows.Media.Geometry> Geometry = new System.Lazy<System.Windows.Media.Geometry>(() =>
        {
            var geometry = System.Windows.Media.Geometry.Parse("M-11.501784,1.4576133 L-3.3756419,9.3127384 4.5004654,1.457613 z");
            // Frozen so the single lazily built geometry can be shared by every cell's Path,
            // across threads as well.
            geometry.Freeze();
            return geometry;
        });
    }
}
