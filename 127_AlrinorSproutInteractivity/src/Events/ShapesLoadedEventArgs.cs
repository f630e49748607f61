using System;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Interactivity.Events
{
    /// <summary>
    ///     Event args holding the bounding boxes of the loaded shapes and whether
    ///     the camera should be reset.
    /// </summary>
    public sealed class ShapesLoadedEventArgs : EventArgs
    {
        /// <summary>
        /// Internal, so only this assembly creates these args; the two boxes and the reset flag are
        /// fixed once set and have no public setter.
        /// </summary>
        internal ShapesLoadedEventArgs(Geometry.AxisAlignedBox boundingBox,
                                       Geometry.AxisAlignedBox viewBoundingBox, bool resetCamera)
        {
            // Both boxes are stored as passed, with no check that the view box lies inside the
            // overall box.
            this.BoundingBox = boundingBox;
            this.ViewBoundingBox = viewBoundingBox;
            this.ResetCamera = resetCamera;
        }

        /// <summary>
        ///     Gets the bounding box of all shapes.
        /// </summary>
        public Geometry.AxisAlignedBox BoundingBox { get; private set; }

        /// <summary>
        ///     Gets the bounding box of all shapes which are currenlty visible in the view.
        /// </summary>
        public Geometry.AxisAlignedBox ViewBoundingBox { get; private set; }

        /// <summary>
        ///     Gets whether the current camera position should be reset when loading new shapes.
        /// </summary>
        public bool ResetCamera { get; private set; }
    }
}
