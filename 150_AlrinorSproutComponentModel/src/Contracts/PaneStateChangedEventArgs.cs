using System;

namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Event arguments for when a pane was made visible or invisible.
    /// </summary>
    public sealed class PaneStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The flag indicating whether the pane is visible or invisible.
        /// </summary>
        private readonly bool isVisible;

        /// <summary>
        /// The unique identifier of the pane.
        /// </summary>
        private readonly string paneKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaneStateChangedEventArgs" /> class.
        /// </summary>
        /// <param name="key">The unique identifier of the pane.</param>
        /// <param name="isVisible">Whether the pane is visible or invisible.</param>
        /// <exception cref="ArgumentNullException">Thrown when the key is null or empty.</exception>
        public PaneStateChangedEventArgs(string key, bool isVisible)
        {
            // Empty keys are refused too, so PaneKey is never null or empty for a constructed
            // instance.
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(nameof(key));
            // Both values are fixed at construction, so handlers all see the same state for one
            // raised event.
            this.paneKey = key;
            this.isVisible = isVisible;
        }

        /// <summary>
        /// Gets a value indicating whether the pane is visible or invisible.
        /// </summary>
        /// <value>The new state of the pane.</value>
        public bool IsVisible
        {
            get { return this.isVisible; }
        }

        /// <summary>
        /// Gets the unique key identifying the pane.
        /// </summary>
        /// <value>The pane key.</value>
        public string PaneKey
        {
            get { return this.paneKey; }
        }
    }
}
