namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using System;

    using Alrinor.Sprout.Dom;

    /// <summary>
    /// Provides a class for representing the event data for events, where the presentation should highlighted the passed <see cref="IPosition"/>
    /// </summary>
    public class GNSSVRSDownloadPositionEventArgs : EventArgs
    {
        /// <summary>
        /// The position to be hightlighted.
        /// </summary>
        private readonly IPosition position;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSVRSDownloadPositionEventArgs" /> class.
        /// </summary>
        /// <param name="position">The position to be highlighted.</param>
        public GNSSVRSDownloadPositionEventArgs(IPosition position)
        {
            // Null is accepted and passed on unchanged through Position.
            this.position = position;
        }

        /// <summary>
        /// Gets the position to be highlighted.
        /// </summary>
        /// <value>
        /// The <see cref="IPosition" /> object of the position to be highlighted.
        /// </value>
        public IPosition Position
        {
            // Read-only, so handlers cannot swap the position while the event is being raised.
            get { return position; }
        }
    }
}
