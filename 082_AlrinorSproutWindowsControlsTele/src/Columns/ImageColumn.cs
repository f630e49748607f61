/*
 * Shows the bound value as an image at natural size, with an optional tooltip binding. The column
 * takes part in distinct-value filtering by showing images in the filter list. For the filter
 * list, string values go through the data-member binding's converter; if the result is an
 * ImageSource, an Image element is shown, otherwise the raw value. Cells are reused when they
 * already hold an Image, editing shows the same element, and clipboard copying is always cancelled
 * for this column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;
using Message = Caliburn.Micro.Message;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ImageColumn : ConverterBaseColumn
    {
        private Binding imageToolTipBinding;

        public HorizontalAlignment HorizontalAlignment
        {
            get;
            set;
        } = HorizontalAlignment.Center;

        public ImageColumn()
        {
            // Only the distinct-values filter list is enabled; field filters and the filter button
            // are hidden.
            IsFilterable = true;
            ShowDistinctFilters = true;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        /// <summary>
        /// Setting the same binding again raises no notification.
        /// </summary>
        public Binding ImageToolTipBinding
        {
            get => imageToolTipBinding;
            set
            {
                if (Equals(imageToolTipBinding, value))
                    return;
                imageToolTipBinding = value;
                OnPropertyChanged(nameof(ImageToolTipBinding));
            }
        }

        protected override Func<object, object> FilteringDisplayFunc
        {
            get
            {
                // Each read returns a new delegate that captures this column.
                return o => ToFilteringDisplayImage(o, this);
            }
        }

        /// <summary>
        /// Null returns null. A non-string value, a missing converter, or a result that is not an
        /// ImageSource leaves the value unchanged. For example, an integer 3 comes back as 3.
        /// </summary>
        public static object ToFilteringDisplayImage(object value, ImageColumn imageColumn)
        {
            if (value == null)
                return null;

            var stringValue = value as string;
            if (stringValue != null && imageColumn.DataMemberBinding?.Converter != null)
            {
                // Uses the binding's own parameter and culture, with string passed as the target
                // type.
                var convertedValue = imageColumn.DataMemberBinding?.Converter?.Convert(stringValue, typeof(string), imageColumn.DataMemberBinding.ConverterParameter, imageColumn.DataMemberBinding.ConverterCulture) as ImageSource;
                if (convertedValue != null)
                    return new Image { Source = convertedValue };
            }

            return value;
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return CreateCellElement(cell, dataItem);
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var content = cell.Content as Image;
            if (content == null)
            {
                // Stretch None draws the image at its natural size rather than scaling it to the
                // cell; layout rounding keeps it on whole pixels.
                content = new Image
                {
                    Stretch = Stretch.None,
                    UseLayoutRounding = true,
                    HorizontalAlignment = HorizontalAlignment
                };
                content.SetBinding(Image.SourceProperty, DataMemberBinding);
                if (ImageToolTipBinding != null)
                    content.SetBinding(ToolTipProperty, imageToolTipBinding);
                SetAttach(content);
            }
            else
                content.InvalidateMeasure();

            return content;
        }

        /// <summary>
        /// Image cells are always excluded from copied data.
        /// </summary>
        public override object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
        {
            cancelledCell = true;
            return null;
        }
    }
}
