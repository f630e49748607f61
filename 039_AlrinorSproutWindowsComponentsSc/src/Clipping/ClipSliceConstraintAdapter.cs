using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    /// <summary>
    /// Provides a convinient wrapper around clip parameters as per the clip
    /// slice <see cref="ClipSliceConstraint"/>.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter" />
    public sealed class ClipSliceConstraintAdapter
        : ClipConstraintAdapter
    {
        /// <summary>
        /// The first plane defining the clip slice.
        /// </summary>
        private readonly Plane3 firstPlane;

        /// <summary>
        /// The second plane defining the clip slice.
        /// </summary>
        private readonly Plane3 secondPlane;

        /// <summary>
        /// The clip slice width.
        /// </summary>
        private readonly double sliceWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipSliceConstraintAdapter"/> class.
        /// <param name="firstPoint">The first point.</param>
        /// <param name="secondPoint">The second point.</param>
        /// <param name="thirdPoint">The third point.</param>
        /// <param name="sliceWidth">The width.</param>
        /// </summary>
        public ClipSliceConstraintAdapter(
            IPoint3 firstPoint,
            IPoint3 secondPoint,
            IPoint3 thirdPoint,
            double sliceWidth)
        {
            // The plane runs through the three points, and its normal follows from the order of
            // the points. Swapping two points flips the side of the plane the slice grows toward.
            this.firstPlane = new Plane3(firstPoint, secondPoint, thirdPoint);
            // A positive width builds the second plane on the first plane's normal side. It faces
            // the opposite way, so the slice is the region between the two planes. For example,
            // with first plane z = 5 (normal UnitZ, D = -5) and width 2, the second plane has
            // normal -UnitZ and D = 7, so it lies at z = 7. The slice spans 5..7.
            if (sliceWidth > 0.0)
            {
                this.secondPlane.Normal = -this.firstPlane.Normal;
                this.secondPlane.D = -this.firstPlane.D + sliceWidth;
            }
            else
            {
                // A zero or negative width first flips the first plane, so the slice grows to the
                // other side. With z = 5 and width -2, the first plane becomes normal -UnitZ, D =
                // 5. The second plane gets normal UnitZ and D = -3, so it lies at z = 3. The slice
                // spans 3..5. A width of zero makes both planes coincide.
                this.firstPlane.Normal = -this.firstPlane.Normal;
                this.firstPlane.D = -this.firstPlane.D;

                this.secondPlane.Normal = -this.firstPlane.Normal;
                this.secondPlane.D = -this.firstPlane.D - sliceWidth;
            }
            this.sliceWidth = sliceWidth;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipSliceConstraintAdapter"/> class from a stored
        /// <see cref="ClipSliceConstraint"/> plane and width, with the same width handling as the other constructors.
        /// </summary>
        public ClipSliceConstraintAdapter(Plane3 plane, double sliceWidth)
        {
            this.firstPlane = plane;
            if (sliceWidth > 0.0)
            {
                this.secondPlane.Normal = -this.firstPlane.Normal;
                this.secondPlane.D = -this.firstPlane.D + sliceWidth;
            }
            else
            {
                this.firstPlane.Normal = -this.firstPlane.Normal;
                this.firstPlane.D = -this.firstPlane.D;

                this.secondPlane.Normal = -this.firstPlane.Normal;
                this.secondPlane.D = -this.firstPlane.D - sliceWidth;
            }
            this.sliceWidth = sliceWidth;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipSliceConstraintAdapter"/> class.
        /// <param name="singlePoint">The single Point.</param>
        /// <param name="axis">The <see cref="ClipConstraintAdapter.ClipPlaneAxis">axis</see> aligning the clip plane with either easting, northing or height axis.</param>
        /// <param name="sliceWidth">The clip slice width.</param>
        /// </summary>
        public ClipSliceConstraintAdapter(
            IPoint3 singlePoint,
            ClipPlaneAxis axis,
            double sliceWidth)
        {
            // Each axis gives an axis-aligned plane through the single point. Easting takes UnitY
            // and the point's Y. Northing takes UnitX and its X. Height takes UnitZ and its Z.
            switch (axis)
            {
                case ClipPlaneAxis.Easting:
                    this.firstPlane.Normal = Vector3D.UnitY;
                    this.firstPlane.D = -((IPoint2)singlePoint).GetY();
                    break;
                case ClipPlaneAxis.Height:
                    this.firstPlane.Normal = Vector3D.UnitZ;
                    this.firstPlane.D = -((IPoint3)singlePoint).GetZ();
                    break;
                case ClipPlaneAxis.Northing:
                    this.firstPlane.Normal = Vector3D.UnitX;
                    this.firstPlane.D = -((IPoint2)singlePoint).GetX();
                    break;
                // Values outside the three defined axes are rejected, so no plane is left at its
                // default.
                default:
                    throw new ArgumentException("Unknown axis", "axis");
            }

            // Same width handling as in the three-point constructor. A negative or zero width
            // flips the first plane before the second plane is placed.
            if (sliceWidth > 0.0)
            {
                this.secondPlane.Normal = -this.firstPlane.Normal;
                this.secondPlane.D = -this.firstPlane.D + sliceWidth;
            }
            else
            {
                this.firstPlane.Normal = -this.firstPlane.Normal;
                this.firstPlane.D = -this.firstPlane.D;

                this.secondPlane.Normal = -this.firstPlane.Normal;
                this.secondPlane.D = -this.firstPlane.D - sliceWidth;
            }
            this.sliceWidth = sliceWidth;
        }

        /// <summary>
        /// Gets the first plane.
        /// </summary>
        /// <value>
        /// The first plane.
        /// </value>
        public Plane3 FirstPlane
        {
            get { return this.firstPlane; }
        }

        /// <summary>
        /// Gets the second plane.
        /// </summary>
        /// <value>
        /// The second plane.
        /// </value>
        public Plane3 SecondPlane
        {
            get { return this.secondPlane; }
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
            yield return this.firstPlane;
            yield return this.secondPlane;
        }

        /// <summary>
        /// Converts this instance to a clip constraint.
        /// </summary>
        /// <returns></returns>
        public override ClipConstraint ToClipConstraint()
        {
            // The stored plane is the first plane after any flip, together with the signed width.
            // Rebuilding from these values uses the flipped normal, not the original one.
            var settings = new ClipSliceConstraint();
            settings.Plane = this.firstPlane;
            settings.Width = this.sliceWidth;

            return settings;
        }
    }
}
