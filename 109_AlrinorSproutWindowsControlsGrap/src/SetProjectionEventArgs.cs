using System;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Represents the event args that will be used for the <see cref="GraphicalView.SetProjection"/>
    /// event.
    /// </summary>
    internal class SetProjectionEventArgs : EventArgs
    {
        /// <summary>
        /// The projection
        /// </summary>
        private readonly Projection projection;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetProjectionEventArgs"/> class.
        /// </summary>
        /// <param name="projection">The projection.</param>
        internal SetProjectionEventArgs(Projection projection)
        {
            // Stored once and never replaced; no null check is made here, so handlers must accept
            // whatever projection the raiser passed.
            this.projection = projection;
        }

        /// <summary>
        /// Gets projection.
        /// </summary>
        /// <value>
        /// The projection.
        /// </value>
        public Projection Projection
        {
            // Returns the value fixed at construction, unchanged by later projection requests.
            get { return this.projection; }
        }
    }
}
