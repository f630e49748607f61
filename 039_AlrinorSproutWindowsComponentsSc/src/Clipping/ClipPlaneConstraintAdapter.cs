/*
 * Wraps a single clip plane so it can serve as a clip constraint. The plane is fixed at
 * construction: from three points, from a ready plane, or as an axis-aligned plane through one
 * point. GetPlanes hands that plane to callers, and ToClipConstraint copies it into a persisted
 * ClipPlaneConstraint.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    public sealed class ClipPlaneConstraintAdapter : ClipConstraintAdapter
    {        
        readonly Plane3 plane;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipPlaneConstraintAdapter"/> class.
        /// </summary>
        /// <param name="firstPoint">First 3d point of the plane triangle.</param>
        /// <param name="secondPoint">Second point of the plane triangle.</param>
        /// <param name="thirdPoint">Third point of the plane triangle.</param>
        public ClipPlaneConstraintAdapter(IPoint3 firstPoint, IPoint3 secondPoint, IPoint3 thirdPoint, bool invert)
        {
            // Inverting passes the same three points in reverse order, which reverses the
            // triangle's winding.
            if (invert)
                plane = new Plane3(thirdPoint, secondPoint, firstPoint);
            else
                plane = new Plane3(firstPoint, secondPoint, thirdPoint);
        }

        #region Constructors

        public ClipPlaneConstraintAdapter(Plane3 plane)
        {
            this.plane = plane;
        }

        public ClipPlaneConstraintAdapter(IPoint3 singlePoint, ClipPlaneAxis axis, bool invert)
        {
            switch (axis)
            {
                // Easting sets the plane from the point's Y coordinate, and Northing below from
                // its X, each with a normal on that same axis.
                case ClipPlaneAxis.Easting:
                    if (invert)
                    {
                        // For a point with Y = 5, the plain case gives normal (0,1,0) and D = -5,
                        // while the inverted case gives (0,-1,0) and D = +5. Under the n·p + D = 0
                        // form, both are the plane y = 5, facing opposite ways.
                        plane.Normal = -Vector3D.UnitY;
                        plane.D = +singlePoint.GetY();
                    }
                    else
                    {
                        plane.Normal = Vector3D.UnitY;
                        plane.D = -singlePoint.GetY();
                    }
                    break;
                case ClipPlaneAxis.Northing:
                    if (invert)
                    {
                        plane.Normal = -Vector3D.UnitX;
                        plane.D = +singlePoint.GetX();
                    }
                    else
                    {
                        plane.Normal = Vector3D.UnitX;
                        plane.D = -singlePoint.GetX();
                    }
                    break;
                case ClipPlaneAxis.Height:
                    if (invert)
                    {
                        plane.Normal = -Vector3D.UnitZ;
                        plane.D = +singlePoint.GetZ();
                    }
                    else
                    {
                        plane.Normal = Vector3D.UnitZ;
                        plane.D = -singlePoint.GetZ();
                    }
                    break;
                // Any axis value other than Easting, Northing or Height is rejected here.
                default:
                    throw new ArgumentException(Strings.ArgumentNull, Strings.CaptionArgumentNull);
            }            
        }

        #endregion
        #region ClipConstraintAdapterPluginBase Members

        /// <summary>
        /// The iterator yields exactly one plane and runs only when it is enumerated.
        /// </summary>
        public override IEnumerable<Plane3> GetPlanes()
        {
            yield return plane;
        }

        #endregion

        #region ClipConstraintAdapter Members

        /// <summary>
        /// Each call builds a new constraint holding the stored plane.
        /// </summary>
        public override ClipConstraint ToClipConstraint()
        {
            var constraint = new ClipPlaneConstraint();
            constraint.Plane = plane;
            return constraint; 
        }

        #endregion
    }
}
