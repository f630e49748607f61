using System;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Event arguments for zooming to a bounding box.
    /// </summary>
    public sealed class ZoomToEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed, so every handler sees the same box.
        /// </summary>
        readonly AxisAlignedBox m_boundingBox;

        /// <summary>
        /// Instantiates the event arguments with a specific bounding box.
        /// </summary>
        /// <param name="bounds">The bounding box of interest.</param>
        public ZoomToEventArgs(AxisAlignedBox bounds)
        {
            // The box is stored as given; no check is made here that it is non-empty.
            m_boundingBox = bounds;
        }

        /// <summary>
        /// Gets the bounding box of interest.
        /// </summary>
        public AxisAlignedBox BoundingBox
        {
            get
            {
                return m_boundingBox;
            }
        }
    }
}
