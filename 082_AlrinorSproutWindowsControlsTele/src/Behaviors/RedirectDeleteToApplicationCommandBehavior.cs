using System;
using System.Windows.Input;
using System.Windows.Interactivity;
using Alrinor.Sprout.ComponentModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    /// <summary>
    /// Behabiour for redirecting the delete rows command to a <see cref="ICommand"/> defined in
    /// <see cref="CommandProvider"/>.
    /// </summary>
    public class RedirectDeleteToApplicationCommandBehavior : Behavior<GridViewDataControl>
    {
        /// <summary>
        /// The delete selected command name
        /// </summary>
        internal const string DeleteSelected = "DeleteSelected";

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            // An already initialized control will not raise Initialized again, so the binding is
            // added at once.
            if (AssociatedObject.IsInitialized)
            {
                AddBinding();
            }
            else
            {
                AssociatedObject.Initialized += AssociatedObjectInitialized;
            }
        }

        private void AddBinding()
        {
            ICommand command;
            // With no command registered under this name, no binding is added and Delete is left
            // to the grid.
            if (CommandProvider.Instance.TryGetCommand(DeleteSelected, out command))
            {
                AssociatedObject.InputBindings.Add(new KeyBinding(command, Key.Delete, ModifierKeys.None));
            }
        }

        private void AssociatedObjectInitialized(object sender, EventArgs e)
        {
            // Unsubscribed first so the binding is added only once.
            AssociatedObject.Initialized -= AssociatedObjectInitialized;
            AddBinding();
        }
    }
}
