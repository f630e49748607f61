using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the <see cref="Behavior{T}"/> that handles right button down and up events so <see cref="Control"/>'s
    /// will not receive right buttons messages.
    /// </summary>
    public class IgnoreRightClickBehavior : Behavior<Control>
    {
        /// <summary>
        /// Called after the behavior is attached to the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </remarks>
        protected override void OnAttached()
        {
            // Both down and up are handled in the tunnelling phase, so the control and its
            // children never see either half of a right click.
            AssociatedObject.PreviewMouseRightButtonDown += OnAssociatedObjectPreviewMouseRightButtonDown;
            AssociatedObject.PreviewMouseRightButtonUp += OnAssociatedObjectPreviewMouseRightButtonUp;

            base.OnAttached();
        }

        /// <summary>
        /// Called when the behavior is being detached from its <see cref="Behavior{T}.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </remarks>
        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseRightButtonUp -= OnAssociatedObjectPreviewMouseRightButtonUp;
            AssociatedObject.PreviewMouseRightButtonDown -= OnAssociatedObjectPreviewMouseRightButtonDown;

            base.OnDetaching();
        }

        private void OnAssociatedObjectPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The right-button events should only ever report the right button, so this check only
            // guards against anything else.
            if (e.ChangedButton == MouseButton.Right)
            {
                e.Handled = true;
            }
        }

        private void OnAssociatedObjectPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                e.Handled = true;
            }
        }
    }
}
