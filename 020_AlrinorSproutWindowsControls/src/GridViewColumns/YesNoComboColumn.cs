/*
 * Edits a Yes/No member through a ComboBox that lists YesNo descriptions. Outside edit mode it
 * shows an empty TextBlock, hidden when the value is the string "No". In edit mode the list starts
 * as Yes and No, and an editable column may let a filter method on the grid's parent change it.
 * The entries are then turned into descriptions, the current value is preselected and a two-way
 * binding is attached.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    /// <summary>
    /// Class YesNoComboColumn.
    /// </summary>
    public class YesNoComboColumn : GridViewBoundColumnBase
    {
        /// <exclude />
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            ComboBox combobox1 = new ComboBox();

            var itemsSource = new List<YesNo> {YesNo.Yes, YesNo.No};

            // A read-only column is disabled and skips the filter, but still lists both entries.
            if (IsReadOnly)
                combobox1.IsEnabled = false;
            else
                // FILTER METHOD DEFINED BY USER
                PropertyHelpers.CallMethod(
                    core_gridview.Parent,
                    PropertyHelpers.GetPropertyValue<string>(
                        core_gridview, 
                        GridViewControl.BindingFilterMethodProperty.Name),
                        ref itemsSource,
                        dataItem);

            combobox1.ItemsSource = itemsSource.Select(yesno => yesno.GetDescription());

            if (!IsReadOnly)
            {
                object columnObject = GetColumnValue(cell.ParentRow);


                // Only the exact, case-sensitive strings "Yes" and "No" preselect an entry,
                // matched by description. Any other value leaves nothing selected.
                if (columnObject is string)
                {
                    string valueAsString = (string) columnObject;
                    if (valueAsString == "Yes")
                        combobox1.SelectedItem = YesNo.Yes.GetDescription();
                    if (valueAsString == "No")
                        combobox1.SelectedItem = YesNo.No.GetDescription();
                }
            }

            Binding binding = new Binding(DataMemberBinding.Path.Path);
            binding.Source = combobox1;
            binding.Mode = BindingMode.TwoWay;

            DataMemberBinding.SetBinding(combobox1, binding);

            return combobox1;
        }

        /// <exclude />
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            TextBlock textblock = new TextBlock();
            object column_value = GetColumnValue(cell.ParentRow);

            // The TextBlock is never given text, so this only sets its visibility.
            if (column_value is string && ((string) column_value == "No"))
                textblock.Visibility = Visibility.Hidden;
            return textblock;
        }
    }
}
