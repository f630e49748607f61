/*
 * Routes Ctrl+C, Ctrl+V and Ctrl+X pressed on the associated element to CopyRowsToClipboard,
 * InsertRowFromClipboard and CutRowsAndCopyToClipboard on its data context, as long as that
 * context implements ICopyPastOperationBehaviorTarget. The key is then marked handled, so the
 * element does not process it as well.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    /// <summary>
    /// The class is abstract: a derived class fixes T and may override the key handler.
    /// </summary>
    public abstract class CopyPasteOperationBehavior<T> : Behavior<T>
        where T : FrameworkElement
    {
        protected virtual void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var target = AssociatedObject.DataContext as ICopyPastOperationBehaviorTarget;

            // If the data context does not implement the interface, every key passes through
            // untouched.
            if (target == null)
            {
                return;
            }

            // The modifiers must equal Control exactly, so Ctrl+Shift+C or Ctrl+Alt+V do nothing
            // here.
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                target.CopyRowsToClipboard();
                e.Handled = true;
            }
            else if (e.Key == Key.V && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                target.InsertRowFromClipboard();
                e.Handled = true;
            }
            else if (e.Key == Key.X && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                target.CutRowsAndCopyToClipboard();
                e.Handled = true;
            }
        }

        protected override void OnAttached()
        {
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;

            base.OnDetaching();
        }
    }
}
