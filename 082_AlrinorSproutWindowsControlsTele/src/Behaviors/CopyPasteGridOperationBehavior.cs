using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    /// <summary>
    /// Copy and paste keys are left to the grid while a row is being edited, so the cell editor
    /// gets them.
    /// </summary>
    public class CopyPasteGridOperationBehavior : CopyPasteOperationBehavior<RadGridView>
    {
        protected override void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Cannot handle paste or copy operations if some row is in edit mode.
            if (this.AssociatedObject.RowInEditMode != null)
            {
                return;
            }

            base.AssociatedObjectPreviewKeyDown(sender, e);
        }
    }
}
