using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using Alrinor.Sprout.Windows.Controls.Converter;
using Alrinor.Sprout.Windows.Controls.EditControls;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    ///	<summary>
    ///	A <see cref="GridViewDataColumn"/> column that allows for editing of
    ///	<see cref="Property"/> (given in mm and <see cref="double"/> type). Values in this cell are
    ///	displayed as properly formatted strings with "mm" suffix but no leading "+" sign.
    ///	</summary>
    public class MillimeterColumn : GridViewBoundColumnBase
    {
        private readonly Binding m_binding = new Binding();

        private Binding Binding
        {
            get { return m_binding; }
        }

        ///	<summary>
        ///	Creates the entire (read-only) layout for a <see cref="MillimeterColumn"/>.
        ///	</summary>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            // This single-value binding is replaced below by the MultiBinding on the same
            // property. It is kept because it is reused as the second input.
            Binding binding = new Binding("Value");
            binding.Source = dataItem;

            textBlock.SetBinding(TextBlock.TextProperty, binding);

            // The converter takes the unit preferences first and the value second, in the order of
            // the Bindings collection.
            var converter = new SpecializedTextAndDisplayUnitConverter<Int32>();

            // UnitPreferences is read from the data item, so each row can carry its own
            // preferences.
            Binding configurationBinding = new Binding("UnitPreferences");
            configurationBinding.Source = dataItem;

            BindingOperations.SetBinding(textBlock, TextBlock.TextProperty, new MultiBinding
            {
                Converter = converter,
                Bindings =
                           {
                               configurationBinding,
                               binding
                           }
            });

            return textBlock;
        }

        ///	<summary>
        ///	Creates the editor for the <see cref="MillimeterColumn"/> column.
        ///	</summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // TabIndex 0 puts keyboard focus order on the editor first within the cell.
            MillimeterInput editor = new MillimeterInput();
            editor.TabIndex = 0;
            editor.BorderThickness = new Thickness(1);
            editor.Margin = new Thickness(0);

            Binding binding = new Binding("Value");
            binding.Source = dataItem;
            // Value and UnitPreferences are bound separately, so the editor receives both the
            // number and the preferences for this row.
            BindingOperations.SetBinding(editor, MillimeterInput.ValueProperty, binding);

            binding = new Binding("UnitPreferences");
            binding.Source = dataItem;
            BindingOperations.SetBinding(editor, MillimeterInput.UnitPreferencesProperty, binding);

            return editor;
        }
    }
}
