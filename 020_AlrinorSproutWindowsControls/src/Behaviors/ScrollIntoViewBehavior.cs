using System.Windows;
using System.Windows.Controls.Primitives;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Implements a behavior that automatically brings the newly selected visual item into view.
    /// </summary>
    public class ScrollIntoViewBehavior : System.Windows.Interactivity.Behavior<RadListBox>
    {
        /// <summary>
        /// On Attached.
        /// </summary>
        protected override void OnAttached()
        {
        }

        /// <summary>
        /// On Detaching.
        /// </summary>
        protected override void OnDetaching()
        {
        }

        /// <summary>
        /// Association Object Selection Changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void AssociationObjectSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }
    }
}
