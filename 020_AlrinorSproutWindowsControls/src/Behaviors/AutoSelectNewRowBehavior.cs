using System.Collections.Specialized;
using System.Windows;
using System.Windows.Interactivity;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Implements a behavior that automatically brings the newly inserted row into view.
    /// </summary>
    public class AutoSelectNewRowBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// NLog Logger.
        /// </summary>
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
        }

        /// <summary>
        /// CollectionChanged event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event information.</param>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
    }
}
