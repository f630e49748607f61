using System;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    ///  DockpaneManager interface.
    /// </summary>
    public interface IDockPaneManager
    {
        /// <summary>
        /// A pane state info (position, visibility) has changed.
        /// </summary>
        event EventHandler PaneStateChanged;

        /// <summary>
        /// Determines whether the pane is visible or not
        /// </summary>
        /// <param name="paneKey">The pane key.</param>
        /// <returns>true if pane is visible, or false if not</returns>
        bool? IsVisible(string paneKey);

        /// <summary>
        /// Registers the specified pane.
        /// </summary>
        /// <param name="pane">The pane.</param>
        /// <param name="paneId">The pane id.</param>
        void Register(object pane, string paneId);

        /// <summary>
        /// Sets the pane visibility.
        /// </summary>
        /// <param name="paneKey">The pane key.</param>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        void SetPaneVisibility(string paneKey, bool isVisible);
    }
}
