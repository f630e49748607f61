/*
 * Marks the tunneling PreviewKeyUp for Escape as handled on the attached element. KeyUp handlers
 * on that route that skip handled events then don't react when Escape is released.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class SetPreviewEscKeyUpAsHandledBehavior : Behavior<UIElement>
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.PreviewKeyUp += AssociatedObject_PreviewKeyUp;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewKeyUp -= AssociatedObject_PreviewKeyUp;

            base.OnDetaching();
        }

        #endregion

        #region Event Handling

        private void AssociatedObject_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Only the release of Escape is affected; its KeyDown and every other key pass
            // through.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
