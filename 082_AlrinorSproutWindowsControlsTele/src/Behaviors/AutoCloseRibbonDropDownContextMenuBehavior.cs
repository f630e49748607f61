/*
 * Exposes a bindable IsDropDownOpen flag on a behavior attached to a RadContextMenu and sets it to
 * false whenever the mouse leaves the menu. The behavior never reads the flag or sets it to true,
 * so whatever the flag is bound to decides what that closing does.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class AutoCloseRibbonDropDownContextMenuBehavior : Behavior<RadContextMenu>
    {
        /// <summary>
        /// Defaults to false. The write on mouse leave reaches a source only if the flag is bound
        /// two-way.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(AutoCloseRibbonDropDownContextMenuBehavior), new PropertyMetadata(false));

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
            base.OnDetaching();
        }

        private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
        {
            IsDropDownOpen = false;
        }
    }
}
