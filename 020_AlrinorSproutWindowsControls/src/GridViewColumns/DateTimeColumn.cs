/*
 * Builds the display and edit cells for a Telerik grid column of date-time values. The display
 * cell formats the data item's Value through a multi-binding that also passes the item's
 * UnitDisplayPreferences to the converter. The editor is a plain text box bound two-way to Value
 * through the same converter type, and it is not given the preferences.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using Alrinor.Sprout.Windows.Controls.Converter;
using TelerikGridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    ///	<summary>
    ///	A <see cref="GridViewDataColumn"/> column that allows for editing of
    ///	<see cref="Property"/> (given in DateTime type). Values in this cell are 
    ///	displayed as properly formatted strings.
    ///	</summary>
    public class DateTimeColumn : GridViewBoundColumnBase
    {
        ///	<summary>
        ///	Creates the entire (read-only) layout for a <see cref="DateTimeColumn"/>.
        ///	</summary>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            TbCellTextBlock textBlock = new TbCellTextBlock();
            textBlock.VerticalAlignment = VerticalAlignment.Center;
            Binding binding = new Binding("Value");
            binding.Source = dataItem;
            textBlock.SetBinding(TextBlock.TextProperty, binding);
            textBlock.Padding = new Thickness(2, 0, 6, 0);
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;

            var converter = new DateTimeConverter();

            Binding configurationBinding = new Binding("UnitDisplayPreferences");
            configurationBinding.Source = dataItem;
            
            // The MultiBinding passes values to the converter in the order of Bindings, so
            // UnitDisplayPreferences arrives at index 0 and Value at index 1. Swapping the two
            // changes what the converter receives.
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
        ///	Creates the editor for the <see cref="DateTimeColumn"/> column.
        ///	</summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // The converter type is used here as a single-value converter, so DateTimeConverter
            // serves both kinds of binding. Unlike the display cell, no UnitDisplayPreferences
            // reach it.
            DateTimeConverter converter = new DateTimeConverter();
            Binding binding = new Binding("Value");
            binding.Source = dataItem;
            binding.Converter = converter;
            // Errors reported by the data item, and exceptions thrown while writing back (such as
            // a failed ConvertBack of text that cannot be parsed), appear as validation errors on
            // the text box instead of propagating.
            binding.ValidatesOnDataErrors = true;
            binding.ValidatesOnExceptions = true;
            binding.Mode = BindingMode.TwoWay;

            TextBox editor = new TextBox();
            editor.TabIndex = 0;
            editor.BorderThickness = new Thickness(1);
            editor.Margin = new Thickness(0);
            editor.SetBinding(TextBox.TextProperty, binding);
            return editor;
        }
    }
}
