using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    /// <summary>
    /// Provides a convinient wrapper around a <see cref="ClipBox"/>.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter" />
    public sealed class ClipBoxConstraintAdapter
        : ClipConstraintAdapter
    {
        /// <summary>
        /// The clip box <see cref="ClipBox"/>;
        /// </summary>
        private readonly ClipBox clipBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipBoxConstraintAdapter"/> class from the bottom front left, bottom front
        /// right and bottom back right corners and the height, as <see cref="ToClipConstraint"/> stores them.
        /// </summary>
        public ClipBoxConstraintAdapter(Math.Vector3D firstPoint, Math.Vector3D secondPoint, Math.Vector3D thirdPoint, double height)
        {
            this.clipBox = ClipBox.CreateFromPointsAndHeight(firstPoint, secondPoint, thirdPoint, height);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipBoxConstraintAdapter"/> class from three picked corners and the height.
        /// </summary>
        public ClipBoxConstraintAdapter(IPoint3 firstPoint, IPoint3 secondPoint, IPoint3 thirdPoint, double height)
            : this(Point3.ToVector3(firstPoint), Point3.ToVector3(secondPoint), Point3.ToVector3(thirdPoint), height)
        {
        }

        /// <summary>
        /// Gets the box.
        /// </summary>
        /// <value>
        /// The adapted clip box.
        /// </value>
        public ClipBox Box
        {
            get { return this.clipBox; }
        }

        /// <summary>
        /// Returns the collection of planes describing the minimum
        /// bounding box (MBB) for constraint.
        /// </summary>
        /// <returns>
        /// The MBB for the constraint.
        /// </returns>
        public override IEnumerable<Sprout.Geometry.Plane3> GetPlanes()
        {
            // The six faces come out in a fixed order: bottom, top, left, right, front, back.
            // Consumers that read the planes by position depend on this order.
            yield return this.Box.Bottom;
            yield return this.Box.Top;
            yield return this.Box.Left;
            yield return this.Box.Right;
            yield return this.Box.Front;
            yield return this.Box.Back;
        }

        /// <summary>
        /// Converts this instance to a clip constraint.
        /// </summary>
        /// <returns></returns>
        public override ClipConstraint ToClipConstraint()
        {
            // Three bottom corners span the base rectangle of the box. Together with the height,
            // they are enough to rebuild the box, so the top corners are not stored.
            var settings = new ClipBoxConstraint()
            {
                FirstPoint = Box.BottomFrontLeft,
                SecondPoint = Box.BottomFrontRight,
            };

            settings.ThirdPoint = Box.BottomBackRight;
            settings.Height = Box.Height;

            return settings;
        }
    }
}
