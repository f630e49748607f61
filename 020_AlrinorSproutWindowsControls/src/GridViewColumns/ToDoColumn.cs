/*
 * Shows an empty TextBlock outside edit mode and, in edit mode, a fixed bold message in a TextBox.
 * The row's value is never read or written.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    /// <exclude />
    public class ToDoColumn : GridViewColumn
    {
        /// <exclude />
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Being read-only, not focusable and not hit-testable, the message can't be changed,
            // focused or clicked. The zero border makes it look like plain text.
            return new TextBox {
                Text = "find out how to create new backendTile in edit mode, set setter for DataMemberBinding",
                IsReadOnly = true, 
                Focusable = false,
                IsHitTestVisible = false,
                BorderThickness = new Thickness(0.0),
                FontWeight = FontWeights.Bold
            };
        }

        /// <exclude />
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            TextBlock textblock = new TextBlock();
            return textblock;
        }
    }
}
