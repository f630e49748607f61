/*
 * Marks double-clicks from any button but the left one as handled in the tunneling preview phase.
 * Handlers later on that route then see those double-clicks as already handled.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class IgnoreRightDoubleClickBehavior : Behavior<Control>
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseDoubleClick += AssociatedObject_PreviewMouseDoubleClick;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDoubleClick -= AssociatedObject_PreviewMouseDoubleClick;

            base.OnDetaching();
        }

        #endregion

        #region Event Handling

        private void AssociatedObject_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only Left is excluded, so Right, Middle, XButton1 and XButton2 double-clicks are all
            // marked handled.
            if (e.ChangedButton != MouseButton.Left)
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
