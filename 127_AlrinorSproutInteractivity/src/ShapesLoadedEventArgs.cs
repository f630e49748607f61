using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// This event is raised when shapes have been loaded and the camera should be reset.
    /// </summary>
    public sealed partial class ShapesLoadedEventArgs : EventArgs
    {
        #region attributes declaration section

        /// <summary>
        /// All fields are readonly, so the values a handler reads cannot change while the event is
        /// passed around.
        /// </summary>
        private readonly AxisAlignedBox _boundingBox;
        private readonly XnaDrawTransformation _newDrawTransformation;
        private readonly XnaDrawTransformation _oldDrawTransformation;
        private readonly bool _resetCamera;
        private readonly AxisAlignedBox _viewBoundingBox;

        #endregion

        /// <summary>
        /// Gets the bounding box of the scene.
        /// </summary>
        public AxisAlignedBox BoundingBox
        {
            get{ return _boundingBox; }
        }

        /// <summary>
        /// Gets the new <see cref="XnaDrawTransformation"/> to use. May be <see langword="null"/>.
        /// </summary>
        public XnaDrawTransformation NewDrawTransformation
        {
            // Handlers must check for null before using this transformation.
            get{ return _newDrawTransformation; }
        }

        /// <summary>
        /// Gets the old <see cref="XnaDrawTransformation"/> to use. May be <see langword="null"/>.
        /// </summary>
        public XnaDrawTransformation OldDrawTransformation
        {
            // May be null in the same way as the new transformation; compare the two only after
            // both null checks.
            get{ return _oldDrawTransformation; }
        }

        /// <summary>
        /// Gets the value indicating whether or not to reset the camera using this instance.
        /// </summary>
        public bool ResetCamera
        {
            // A handler should move the camera only when this is true, even though shapes were
            // loaded.
            get{ return _resetCamera; }
        }

        /// <summary>
        /// Gets the view bounding box of the scene.
        /// </summary>
        public AxisAlignedBox ViewBoundingBox
        {
            get{ return _viewBoundingBox; }
        }
    }
}
