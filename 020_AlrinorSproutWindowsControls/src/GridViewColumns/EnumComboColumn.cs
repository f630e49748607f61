using NLog;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    /// <summary>
    /// Class EnumComboColumn.
    /// </summary>
    public class EnumComboColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// The log
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The enum_type.
        /// </summary>
        private Type _enum_Type;

        /// <summary>
        /// The exclude_list.
        /// </summary>
        private string _exclude_List;

        /// <summary>
        /// The exclude_list_path.
        /// </summary>
        private string _exclude_ListPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumComboColumn"/> class.
        /// </summary>
        public EnumComboColumn()
        {
        }
        
        /// <summary>
        /// Gets or sets the type of the enum.
        /// </summary>
        /// <value>The type of the enum.</value>
        public Type EnumType
        {
            get
            {
                return _enum_Type;
            }
            set
            {
                _enum_Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the exclude list.
        /// </summary>
        /// <value>The exclude list.</value>
        public string ExcludeList
        {
            get
            {
                return _exclude_List;
            }
            set
            {
                _exclude_List = value;
            }
        }

        /// <summary>
        /// Gets or sets the exclude list path.
        /// </summary>
        /// <value>The exclude list path.</value>
        public string ExcludeListPath
        {
            get
            {
                return _exclude_ListPath;
            }
            set
            {
                _exclude_ListPath = value;
            }
        }

        /// <summary>
        /// Creates a new DropDownList in edit mode.
        /// </summary>
        /// <param name="cell"><see cref="T:Telerik.Windows.Controls.GridView.GridViewCell" /> instance represents the cell</param>
        /// <param name="dataItem">Data item which represents the row (record) in the information provider's data collection</param>
        /// <returns>Returns a <see cref="T:System.Windows.FrameworkElement" /> used to edit the specified cell</returns>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            ComboBox combobox1 = new ComboBox();

            // Enum.GetValues throws when EnumType is null or not an enum type, so the column
            // cannot open an editor until EnumType is set.
            var list = System.Enum.GetValues(EnumType);
            var exclude_list = ExcludeList;

            // ExcludeList always wins. ExcludeListPath is consulted only when ExcludeList is null
            // or empty.
            if (string.IsNullOrEmpty(ExcludeList))
                if (!string.IsNullOrEmpty(ExcludeListPath))
                {
                    // Walks up the visual parents of core_gridview to find the element whose Name
                    // equals ExcludeListPath.
                    var dependencyObject =
                        core_gridview.FindNameInVisualParents(
                            o => (o as UIElement)?.GetValue(FrameworkElement.NameProperty) as string == ExcludeListPath);
                    var view_model = dependencyObject as ViewControlView;

                    // If a path is given but no ViewControlView with that name is found, nothing
                    // is excluded.
                    exclude_list = null;
                    if (view_model != null)
                        exclude_list = view_model.ExcludeList;
                }
            if (!string.IsNullOrEmpty(exclude_list))
            {
                // Entries are separated by ';' and compared by exact, case-sensitive name, so
                // "A;B" hides members A and B; spaces around a name stop it from matching.
                var exclude_array = exclude_list.Split(new[] {';'}).ToArray();

                list = (from Enum value in list
                    where !exclude_array.Contains(value.ToString())
                    select value).ToArray();
            }

            // FILTER METHOD DEFINED BY USER
            MethodInfo filter_method =
                core_gridview.Parent?.GetType().GetMethod(EnumType.Name + "_filter", BindingFlags.NonPublic | BindingFlags.Instance);
            if (filter_method == null)
                filter_method =
                    core_gridview.Parent?.GetType().GetMethod(EnumType.Name + "_filter", BindingFlags.Public | BindingFlags.Instance);
            if (filter_method != null)
            {
                // The filter sees the list with exclusions already removed, so it can narrow the
                // list further or replace it.
                list = (Array) filter_method.Invoke(core_gridview.Parent, new object[] {list, dataItem});
            }

            // A read-only editor stays disabled and empty; items are added only when it can be
            // edited.
            if (IsReadOnly)
            {
                combobox1.IsEnabled = false;
            }
            else
            {
                for (int i = 0; i < list.Length; ++i)
                {
                    Enum item = (Enum) list.GetValue(i);
                    // Items are description strings, not enum values, so SelectedItem and the
                    // two-way binding carry the description text.
                    combobox1.Items.Add(item.GetDescription());
                }
            }

            if (!IsReadOnly)
            {
                object columnObject = GetColumnValue(cell.ParentRow);


                // Preselection happens only for string values; a string that names no member of
                // EnumType leaves nothing selected.
                if (columnObject is string)
                {
                    string valueAsString = (string) columnObject;
                    Type type = EnumType;
                    try
                    {
                        object enumEnum = Enum.Parse(type, valueAsString);
                        combobox1.SelectedItem = ((Enum) enumEnum).GetDescription();
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }

            // Binds the combo's property named by the column's member path back to the row, in
            // both directions.
            Binding binding = new Binding(DataMemberBinding.Path.Path)
            {
                Source = combobox1,
                Mode = BindingMode.TwoWay
            };
            DataMemberBinding.SetBinding(combobox1, binding);

            return combobox1;
        }

        /// <summary>
        /// Creates new TextBlock as visual representation.
        /// </summary>
        /// <param name="cell"><see cref="T:Telerik.Windows.Controls.GridView.GridViewCell" /> instance represents the cell</param>
        /// <param name="dataItem">Data item which represents the row (record) in the information provider's data collection</param>
        /// <returns>Returns a <see cref="T:System.Windows.FrameworkElement" /> that is converted to a visual representation inside the specified cell.</returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            TextBlock textblock = new TextBlock();
            object column_value = null;
            try
            {
                // A failure to read the value is logged and leaves the cell blank instead of
                // breaking rendering.
                column_value = GetColumnValue(cell.ParentRow);
            }
            catch (Exception e)
            {
                Log.Error(e.Message, e);
            }
            if (column_value != null)
            {
                if (EnumType != null)
                {
                    object enum_column_value = null;
                    // A bool value shows only when true, and then only if EnumType has a field
                    // named "True"; false shows nothing.
                    if (column_value is bool)
                    {
                        var column_value_as_bool = (bool) column_value;
                        if (column_value_as_bool)
                            enum_column_value = column_value.ToString();
                    }
                    else if (column_value is string)
                    {
                        var column_value_as_string = (string) column_value;
                        enum_column_value = PropertyHelpers.GetValueAsObject(EnumType, column_value_as_string);
                    }
                    else if (System.Enum.IsDefined(EnumType, column_value))
                        enum_column_value = column_value.ToString();

                    if (enum_column_value != null)
                    {
                        SetValueFactory setter = SetValueFactory.CreateFactory(textblock.GetType().GetMember("Text")[0]);
                        // The displayed text is the description of the enum field whose name
                        // matches the value; an unknown name leaves the cell empty.
                        var enum_field = EnumType.GetField(enum_column_value.ToString());
                        if (enum_field != null)
                            setter.TrySetValue(textblock, enum_field.GetDescription());
                    }
                }
            }

            return textblock;
        }
    }
}
