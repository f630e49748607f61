using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;


namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    /// <summary>
    /// Implements a block of (readonly) text inside a grid, but the text is still visible when
    /// the row is in edit mode, as the block is instantiated in the (not so) unusual read-only
    /// mode.
    /// </summary>
    public class LabelColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// Identifies the <see cref="HorizontalAlignment"/> dependency property, so that it can be set as
        /// source for bindings.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty =
            DependencyProperty.Register(
                "HorizontalAlignment",
                typeof(HorizontalAlignment),
                typeof(LabelColumn),
                new PropertyMetadata(HorizontalAlignment.Left));



        /// <summary>
        /// Gets or sets the horizontal alignment when the cell is not  in edit mode.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalAlignmentProperty);
            }

            set
            {
                SetValue(HorizontalAlignmentProperty, value);
            }
        }



        /// <summary>
        /// Gets a value indicating whether the GridViewBoundColumnBase always creates the same UI
        /// regardless whether or not the row is in edit mode.
        /// </summary>
        /// <value>Depending on the IsEditModeOnly property value this is false. If false then
        /// Value is shown differently depending on the rows edit mode.</value>
        public override bool IsReadOnly { get; set; }


        /// <summary>
        /// Called when cell element is created.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="dataItem">The data item.</param>
        /// <returns>The newly created TextBlock label.</returns>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // The binding is created once per column and shared by all cells, so changing
            // DataMemberBinding after the first cell is built has no effect here.
            if (valueBinding == null)
            {
                valueBinding = new Binding(DataMemberBinding.Path.Path)
                               {
                                   Mode = BindingMode.OneWay
                               };
            }


            // A TextBlock is returned in edit mode too, so the value stays visible but cannot be
            // edited.
            var result = new TextBlock();
            // Unlike the display element, this copies the alignment once, so later changes to the
            // column property do not reach cells that are already in edit mode.
            result.HorizontalAlignment = HorizontalAlignment;
            result.SetBinding(TextBlock.TextProperty, valueBinding);
            return result;
        }


        /// <summary>
        /// Called when cell element is created.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="dataItem">The data item.</param>
        /// <returns>The newly created TextBlock label.</returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            if (valueBinding == null)
            {
                valueBinding = new Binding(DataMemberBinding.Path.Path)
                               {
                                   Mode = BindingMode.OneWay
                               };
            }


            var result = new TextBlock();

            // Binding to the column itself lets a change to HorizontalAlignment move the text in
            // every displayed cell.
            var bindingHorizontalAlignment = new Binding("HorizontalAlignment");
            bindingHorizontalAlignment.Mode = BindingMode.OneWay;
            bindingHorizontalAlignment.Source = this;

            result.SetBinding(TextBlock.HorizontalAlignmentProperty, bindingHorizontalAlignment);
            result.SetBinding(TextBlock.TextProperty, valueBinding);
            return result;
        }


        /// <summary>
        /// This is shared by both element factories and is created lazily by whichever of them runs
        /// first.
        /// </summary>
        private Binding valueBinding;
    }
}
