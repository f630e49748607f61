/*
 * Shows a string value as a CompactPathTextBlock and edits it in a CompactPathTextBox, both bound
 * through the column's data-member binding, with the cell stretched to full width. A display cell
 * that already holds a block is reused, and only its current text is updated; the edit element is
 * always new and is wrapped in a grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class CompactPathColumn : ConverterBaseColumn
    {
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            if (cell == null)
                throw new ArgumentNullException(nameof(cell));
            var content = new CompactPathTextBox();
            cell.HorizontalAlignment = HorizontalAlignment.Stretch;
            cell.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            content.SetBinding(CompactPathBase.TextProperty, DataMemberBinding);
            return content.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var content = cell.Content as CompactPathTextBlock;
            // On first creation the text is seeded from GetCellContent and then bound. On reuse,
            // SetCurrentValue pushes the new text while keeping the existing binding. The string
            // cast throws if the content is neither a string nor null.
            if (content == null)
            {
                cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                cell.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                content = new CompactPathTextBlock();
                // HasInitialValue is always true in the base class, so text appears before the
                // binding first resolves.
                if (HasInitialValue)
                {
                    content.Text = (string)GetCellContent(dataItem);
                    cell.HasInitialValue = HasInitialValue;
                }
                content.SetBinding(CompactPathBase.TextProperty, DataMemberBinding);
            }
            else
                content.SetCurrentValue(CompactPathBase.TextProperty, (string)GetCellContent(dataItem));
            return content;
        }
    }
}
