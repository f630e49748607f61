/*
 * Defines a grid column that shows a bound checked state through an ImageCheckBox, using images
 * from the column for the unchecked, checked and indeterminate states. Each image is copied only
 * when it is non-null, so the control's own values remain otherwise. A cell that already holds the
 * control is reused and only re-measured; the edit element is a new creation wrapped in a grid.
 * Alignment defaults to centre.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Message = Caliburn.Micro.Message;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ImageCheckBoxColumn : ConverterBaseColumn
    {
        private Binding isEnabledBinding;

        public ImageSource Image { get; set; }

        public ImageSource ImageChecked { get; set; }

        public ImageSource ImageIndeterminate { get; set; }

        /// <summary>
        /// Setting the same binding again raises no notification. The binding is applied only to
        /// controls created afterwards.
        /// </summary>
        public Binding IsEnabledBinding
        {
            get => isEnabledBinding;
            set
            {
                if (Equals(isEnabledBinding, value))
                    return;
                isEnabledBinding = value;
                OnPropertyChanged(nameof(IsEnabledBinding));
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return CreateCellElement(cell, dataItem).WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A reused control keeps its images and bindings from first creation, so later changes
            // to the column's image properties do not reach it.
            var content = cell.Content as ImageCheckBox;

            if (content == null)
            {
                content = new ImageCheckBox { HorizontalAlignment = HorizontalAlignment };

                if (Image != null)
                    content.Image = Image;

                if (ImageChecked != null)
                    content.ImageChecked = ImageChecked;

                if (ImageIndeterminate != null)
                    content.ImageIndeterminate = ImageIndeterminate;

                // When the binding comes from MemberPath, it is OneWay, so a toggle is not written
                // back to the item.
                content.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, DataMemberBinding);

                // Unlike CheckBoxColumn, there is no fallback to the column's IsEnabled when no
                // binding is set.
                if (IsEnabledBinding != null)
                    content.SetBinding(IsEnabledProperty, IsEnabledBinding);

                SetAttach(content);
            }
            else
                content.InvalidateMeasure();

            return content;
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get;
            set;
        } = HorizontalAlignment.Center;
    }
}
