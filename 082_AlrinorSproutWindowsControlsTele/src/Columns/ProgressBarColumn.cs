/*
 * A read-only grid column that shows a numeric value as a RadProgressBar, with an optional status
 * text, image and tooltip laid over it. Each cell gets a Grid that is built once and then reused.
 * The bar's value comes from DataMemberBinding, and a static ValueChanged handler collapses the
 * bar when the value is NaN or near zero. A custom bar style is applied only after
 * ProgressBarStyle has been given a non-null value, which a flag set in the property's change
 * callback records.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows;

using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ProgressBarColumn : ConverterBaseColumn
    {
        public static readonly DependencyProperty ProgressBarStyleProperty = DependencyProperty.Register(nameof(ProgressBarStyle), typeof(Style), typeof(ProgressBarColumn), new PropertyMetadata(null, OnProgressBarStylePropertyChanged));

        /// <summary>
        /// Set by the change callback on a non-null value; nothing here clears it, so a later null
        /// leaves it true.
        /// </summary>
        private bool isProgressBarStylePropertySet;
        private Binding statusBinding;
        private Binding statusImageBinding;
        private Binding statusToolTipBinding;

        public ProgressBarColumn()
        {
            IsFilterable = false;
            ShowDistinctFilters = false;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        /// <summary>
        /// Always read-only; assignments are ignored.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
            set { }
        }

        public Style ProgressBarStyle
        {
            get { return (Style)GetValue(ProgressBarStyleProperty); }
            set { SetValue(ProgressBarStyleProperty, value); }
        }

        public Binding StatusBinding
        {
            get { return statusBinding; }
            set
            {
                if (statusBinding == value)
                    return;

                statusBinding = value;
                OnPropertyChanged(nameof(StatusBinding));
            }
        }

        public Binding StatusImageBinding
        {
            get { return statusImageBinding; }
            set
            {
                if (statusImageBinding == value)
                    return;

                statusImageBinding = value;
                OnPropertyChanged(nameof(StatusImageBinding));
            }
        }

        public Binding StatusToolTipBinding
        {
            get { return statusToolTipBinding; }
            set
            {
                if (statusToolTipBinding == value)
                    return;

                statusToolTipBinding = value;
                OnPropertyChanged(nameof(StatusToolTipBinding));
            }
        }
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Reuses CreateCellElement, so the edit element shows the same bar and status rather
            // than an input control.
            return CreateCellElement(cell, dataItem).WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A Grid already in the cell is kept and only re-measured, so the bar, its handler and
            // the overlay are created once per cell.
            if (!(cell.Content is Grid gridPanel))
            {
                gridPanel = new Grid();
                var progressBar = new RadProgressBar { Margin = new Thickness(2), Height = 12, Foreground = Brushes.CornflowerBlue };

                progressBar.SetBinding(RangeBase.ValueProperty, DataMemberBinding);
                // Without a set style, the bar keeps its default look.
                if (isProgressBarStylePropertySet)
                    progressBar.Style = ProgressBarStyle;
                this.SetAttach(progressBar);

                // The handler is static, so through it the bar holds no reference to the column.
                progressBar.ValueChanged += OnValueChanged;

                // Sets visibility for the current value; later changes go through OnValueChanged.
                SetProgressBarVisibility(progressBar);

                gridPanel.Children.Add(progressBar);

                // The overlay is built only when StatusBinding is set; without it the image and
                // tooltip bindings are ignored.
                if (StatusBinding != null)
                {
                    var stackPanel = new StackPanel { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Orientation = System.Windows.Controls.Orientation.Horizontal };
                    var textBlock = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis };
                    textBlock.SetBinding(TextBlock.TextProperty, StatusBinding);

                    if (StatusImageBinding != null)
                    {
                        // No stretching and nearest-neighbour scaling keep the status image at its
                        // pixel size, without smoothing.
                        var imageBlock = new Image() { Stretch = Stretch.None, UseLayoutRounding = true };
                        imageBlock.SetBinding(Image.SourceProperty, StatusImageBinding);
                        RenderOptions.SetBitmapScalingMode(imageBlock, BitmapScalingMode.NearestNeighbor);
                        // Added before the text, so the image sits left of it in the horizontal
                        // stack.
                        stackPanel.Children.Add(imageBlock);
                    }

                    if (StatusToolTipBinding != null)
                        stackPanel.SetBinding(FrameworkElement.ToolTipProperty, StatusToolTipBinding);

                    stackPanel.Children.Add(textBlock);
                    gridPanel.Children.Add(stackPanel);
                }
            }
            else
            {
                gridPanel.InvalidateMeasure();
            }
            return gridPanel;
        }

        protected override IValueConverter GetValueConverter()
        {
            // Has no converter of its own and passes on whatever the data member binding uses, or
            // null.
            return DataMemberBinding?.Converter;
        }

        private static void OnProgressBarStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ProgressBarColumn context && e.NewValue != null)
                context.isProgressBarStylePropertySet = true;
        }

        private static void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!(sender is RadProgressBar progressBar))
                return;

            SetProgressBarVisibility(progressBar);
        }

        private static void SetProgressBarVisibility(RangeBase bar)
        {
            // A NaN value or one that AlmostZero accepts hides the bar, so 0 or an unset value
            // shows nothing, while any clearly non-zero value shows the bar.
            if (double.IsNaN(bar.Value) || bar.Value.AlmostZero())
                bar.Visibility = Visibility.Collapsed;
            else
                bar.Visibility = Visibility.Visible;
        }
    }
}
