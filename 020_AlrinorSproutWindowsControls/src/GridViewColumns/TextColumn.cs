/*
 * Edits a bound member as text in a TextBox and shows an empty TextBlock outside edit mode. The
 * edit box starts with the row's current value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    /// <exclude />
    public class TextColumn : GridViewBoundColumnBase
    {
        /// <exclude />
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            TextBox txtbox = new TextBox();

            object property_value = GetColumnValue(cell.ParentRow);

            // In a read-only column the box starts empty. Otherwise Convert.ToString turns a null
            // value into an empty string.
            if (!IsReadOnly)
                txtbox.Text = Convert.ToString(property_value);

            // A two-way binding on the column's member path, with the TextBox as its source, is
            // passed to DataMemberBinding.SetBinding.
            Binding binding = new Binding(DataMemberBinding.Path.Path);
            binding.Source = txtbox;
            binding.Mode = BindingMode.TwoWay;

            DataMemberBinding.SetBinding(txtbox, binding);

            return txtbox;
        }

        /// <exclude />
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return new TextBlock();
        }
    }
}
