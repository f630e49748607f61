/*
 * Closes a RadComboBox's drop-down whenever the combo box becomes hidden, by handling
 * IsVisibleChanged while the behavior is attached.
 */
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class ForceCloseComboDropDownBehavior : Behavior<RadComboBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;
            base.OnDetaching();
        }

        private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the new IsVisible value; only the change to hidden acts, and becoming
            // visible leaves the drop-down as it is.
            if (!(bool)e.NewValue)
            {
                AssociatedObject.IsDropDownOpen = false;
            }
        }
    }
}
