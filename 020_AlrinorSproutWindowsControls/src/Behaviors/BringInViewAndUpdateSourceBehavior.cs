/*
 * Attaches to a TextBox so that, once loaded and visible, it scrolls into view, takes focus and
 * selects all its text. Pressing Return or losing focus pushes the current Text to its bound
 * source. OnAttached and OnDetaching pair every subscription, so detaching leaves no handler
 * behind.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class BringInViewAndUpdateSourceBehavior : Behavior<TextBox>
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.KeyUp += AssociatedObjectKeyUp;
            AssociatedObject.LostFocus += AssociatedObjectLostFocus;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            AssociatedObject.KeyUp -= AssociatedObjectKeyUp;
            AssociatedObject.LostFocus -= AssociatedObjectLostFocus;

            base.OnDetaching();
        }

        #endregion

        #region Event Handling

        private void AssociatedObjectKeyUp(object sender, KeyEventArgs e)
        {
            // Only Return triggers the write here; other keys leave the source unchanged until
            // focus is lost.
            if (e.Key == Key.Return)
            {
                // UpdateSource writes the text whatever the binding's UpdateSourceTrigger is, so
                // with an Explicit trigger this handler and the LostFocus one are what write the
                // source.
                var expression = AssociatedObject.GetBindingExpression(TextBox.TextProperty);

                // GetBindingExpression returns null when Text has no binding, so an unbound
                // TextBox is ignored.
                if (expression != null)
                {
                    expression.UpdateSource();
                }
            }
        }

        private void AssociatedObjectLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hidden and Collapsed boxes are skipped, so only a shown box takes focus.
            if (AssociatedObject.Visibility == System.Windows.Visibility.Visible)
            {
                AssociatedObject.BringIntoView();
                AssociatedObject.Focus();
                // Selecting from 0 over Text.Length covers the whole text; for empty text the
                // length is 0 and the selection is empty.
                AssociatedObject.Select(0, AssociatedObject.Text.Length);
            }
        }

        private void AssociatedObjectLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var expression = AssociatedObject.GetBindingExpression(TextBox.TextProperty);

            if (expression != null)
            {
                expression.UpdateSource();
            }
        }

        #endregion
    }
}
