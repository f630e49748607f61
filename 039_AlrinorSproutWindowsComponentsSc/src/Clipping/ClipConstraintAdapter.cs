/*
 * Turns persisted clip constraints into adapter objects that expose clipping planes, and provides
 * geometry helpers for interactive point placement. FromClipConstraint picks a concrete adapter
 * from the constraint's runtime type, while subclasses supply the planes and convert back to a
 * persisted constraint. GetAnchorLookPlane builds a plane facing the camera through an anchor
 * point, and GetPositionOnPlane intersects a pick ray with such a plane.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    public abstract class ClipConstraintAdapter
    {
        #region Public Static Methods
        public static ClipConstraintAdapter FromClipConstraint(IClipConstraint clipConstraint) 
        {
            
            switch (clipConstraint)
            {
                case ClipPlaneConstraint c:
                    return new ClipPlaneConstraintAdapter(c.Plane);
                case ClipBoxConstraint c:
                    return new ClipBoxConstraintAdapter(c.FirstPoint, c.SecondPoint, c.ThirdPoint, c.Height);
                case ClipSliceConstraint c:
                    return new ClipSliceConstraintAdapter(c.Plane, c.Width);
            }
            // Any unmatched constraint type, and a null argument, falls through to null, so
            // callers must check the result.
            return null;
        }

        public static Plane3 GetAnchorLookPlane(ICamera camera, ShapeManager shapeManager, Vector3D anchorPosition)
        {
            var pos = camera.Position;
            // Both camera points go through the same reverse transformation, so the view direction
            // is computed in one consistent space.
            shapeManager.ReverseDrawTransformation (ref pos);

            var lookAt = camera.LookAt;
            shapeManager.ReverseDrawTransformation(ref lookAt);

            var normal = lookAt - pos;
            normal.Normalize();

            // The normal is flipped to face the camera, and the offset is the dot product of the
            // view direction with the anchor.
            return new Plane3(-normal, Vector3D.Dot(normal, anchorPosition));
        }

        public static bool GetPositionOnPlane(Plane3 plane, Ray3 ray, out Vector3D position)
        {
            double distance;
            if (!ray.Intersects(ref plane, out distance))
            {
                // A plane behind the ray origin is still found by retrying with the reversed
                // direction; the position below then uses that flipped direction.
                ray.Direction = -ray.Direction;
                if (!ray.Intersects (ref plane, out distance))
                {
                    // NaN marks a miss in both directions, such as a ray parallel to the plane.
                    position = Vector3D.NaN;
                    return false;
                }
            }
            position = ray.Position + (distance * ray.Direction);
            return true;
        }
        #endregion
        #region Public Methods
        public abstract IEnumerable<Plane3> GetPlanes();

        public abstract ClipConstraint ToClipConstraint();
        #endregion
        #region Enums
        public enum ClipPlaneMethod
        {
            SinglePoint,
            TwoPoints,
            ThreePoints
        }

        public enum ClipPlaneAxis
        {
            Easting,
            Northing,
            Height
        }

        public enum ClipBoxMethod
        {
            ParallelToPlane,
            Free,
            Easting,
            Northing,
            Height
        }
        #endregion
    }
}
