#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a 3D bounding box with axis alignment, defined by its minimum and maximum point
    /// </summary>
    [DataContract]
    [DebuggerDisplay("{Min} {Max})")]
    [Serializable]
    public partial struct AxisAlignedBox
    {
        /// <summary>
        /// A box whose bounds are not a number.
        /// </summary>
        public static readonly AxisAlignedBox NaNBox;

        /// <summary>
        /// A box whose minimum lies above its maximum.
        /// </summary>
        public static readonly AxisAlignedBox UndefinedBox;

        /// <summary>
        /// The minimum bounds of the bounding box.
        /// </summary>
        [DataMember]
        public Vector3D Min;

        /// <summary>
        /// The maximum bounds of the bounding box.
        /// </summary>
        [DataMember]
        public Vector3D Max;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AxisAlignedBox()
        {
            // IsNaN becomes true when any single coordinate is NaN. Comparisons with NaN are
            // always false, so this box is not reported as undefined either.
            NaNBox = new AxisAlignedBox(new Vector3D(double.NaN), new Vector3D(double.NaN));
            // Min lies above Max on every axis. This is the identity for Merge: merging any point
            // or box into it gives exactly that point or box.
            UndefinedBox = new AxisAlignedBox(new Vector3D(double.MaxValue), new Vector3D(double.MinValue));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisAlignedBox" /> struct.
        /// </summary>
        /// <param name="min">The minimum bounds of the bounding box.</param>
        /// <param name="max">The maximum bounds of the bounding box.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisAlignedBox(Vector3D min, Vector3D max)
        {
            Min = min;
            Max = max;
        }

        #region Properties

        /// <summary>
        /// The center of the Bounding Box
        /// </summary>
        public Vector3D Center
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0.5 * (Min + Max); }
        }

        /// <summary>
        /// The vector from Min to Max.
        /// </summary>
        public Vector3D Extend
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Max - Min; }
        }

        /// <summary>
        /// Returns whether the box is not a number.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is not a number; <c>false</c>.
        /// </value>
        public bool IsNaN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This has to be checked separately, because IsUndefined and ordered comparisons
                // return false for NaN.
                return double.IsNaN(Min.X) || double.IsNaN(Min.Y) || double.IsNaN(Min.Z) ||
                       double.IsNaN(Max.X) || double.IsNaN(Max.Y) || double.IsNaN(Max.Z);
            }
        }

        /// <summary>
        /// Returns whether the box is undefined.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is undefined; <c>false</c>.
        /// </value>
        public bool IsUndefined
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Min.X > Max.X || Min.Y > Max.Y || Min.Z > Max.Z; }
        }

        #endregion Properties

        #region static

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(ref AxisAlignedBox axisAlignedBox, ref Vector3D value, out AxisAlignedBox result)
        {
            result = axisAlignedBox.Add(value);
        }

        /// <summary>
        /// Creates a bounding box around a line segment.
        /// </summary>
        /// <param name="lineSegment">The line segment.</param>
        /// <returns>A new <see cref="AxisAlignedBox" /> with min and max values of the given lineSegment.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromLineSegment(LineSegment lineSegment)
        {
            Vector3D lineMin = Vector3D.GetComponentwiseMin(Point3.ToVector3(lineSegment.Start), Point3.ToVector3(lineSegment.End));
            Vector3D lineMax = Vector3D.GetComponentwiseMax(Point3.ToVector3(lineSegment.Start), Point3.ToVector3(lineSegment.End));

            return new AxisAlignedBox(lineMin, lineMax);
        }

        /// <summary>
        /// Creates a bounding box around multiple line segments.
        /// </summary>
        /// <param name="lineSegments">The line segments.</param>
        /// <returns>A new <see cref="AxisAlignedBox" /> with min and max values of the given lineSegments.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromLineSegments(IEnumerable<LineSegment> lineSegments)
        {
            return CreateFromPoints(lineSegments.GetVectors());
        }

        /// <summary>
        /// Creates the from points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>Newly created AxisAlignedBox box</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromPoints(IEnumerable<Vector3D> points)
        {
            // The bounds start inverted, so the first point sets both. An empty sequence returns a
            // box equal in value to UndefinedBox, with Min at MaxValue and Max at MinValue. NaN
            // coordinates fail every comparison and are ignored.
            double minX = double.MaxValue, maxX = double.MinValue;
            double minY = double.MaxValue, maxY = double.MinValue;
            double minZ = double.MaxValue, maxZ = double.MinValue;

            foreach (Vector3D point in points)
            {
                if (point.X < minX)
                {
                    minX = point.X;
                }
                if (point.X > maxX)
                {
                    maxX = point.X;
                }

                if (point.Y < minY)
                {
                    minY = point.Y;
                }
                if (point.Y > maxY)
                {
                    maxY = point.Y;
                }

                if (point.Z < minZ)
                {
                    minZ = point.Z;
                }
                if (point.Z > maxZ)
                {
                    maxZ = point.Z;
                }
            }

            return new AxisAlignedBox(new Vector3D(minX, minY, minZ), new Vector3D(maxX, maxY, maxZ));
        }

        /// <summary>
        /// Creates the AxisAlignedBox from the specified points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>AxisAlignedBox</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromPoints(IEnumerable<IPoint3> points)
        {
            return CreateFromPoints(points.Select(p => Point3.ToVector3(p)));
        }

        /// <summary>
        /// Creates a AxisAlignedBox from the given Sphere.
        /// </summary>
        /// <param name="sphere">The Sphere</param>
        /// <returns>the created AxisAlignedBox</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromSphere(Sphere3 sphere)
        {
            var ret = new AxisAlignedBox();
            CreateFromSphere(ref sphere, out ret);
            return ret;
        }

        /// <summary>
        /// Creates a AxisAlignedBox from the given Sphere.
        /// </summary>
        /// <param name="sphere">The Sphere</param>
        /// <param name="result">the created AxisAlignedBox</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateFromSphere(ref Sphere3 sphere, out AxisAlignedBox result)
        {
            Vector3D size = new Vector3D(sphere.Radius, sphere.Radius, sphere.Radius);
            result = new AxisAlignedBox(sphere.Center - size, sphere.Center + size);
        }

        /// <summary>
        /// Creates a bounding box around a single triangle.
        /// </summary>
        /// <param name="triangle">The triangle.</param>
        /// <returns>A new <see cref="AxisAlignedBox" /> with min and max values of the given triangle.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromTriangle(Triangle triangle)
        {
            // The start point seeds both bounds. The loop visits it again by index, which leaves
            // the result unchanged.
            Vector3D triMin = Point3.ToVector3(triangle.A);
            Vector3D triMax = Point3.ToVector3(triangle.A);

            for (int i = 0; i < 3; i++)
            {
                var point = Point3.ToVector3(triangle.GetVertices().ElementAt(i));
                triMin = Vector3D.GetComponentwiseMin(triMin, point);
                triMax = Vector3D.GetComponentwiseMax(triMax, point);
            }

            return new AxisAlignedBox(triMin, triMax);
        }

        /// <summary>
        /// Creates a bounding box around multiple triangles.
        /// </summary>
        /// <param name="triangles">The triangles.</param>
        /// <returns>A new <see cref="AxisAlignedBox" /> with min and max values of the given triangles.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateFromTriangles(IEnumerable<Triangle> triangles)
        {
            return CreateFromPoints(triangles.GetVectors());
        }

        /// <summary>
        /// Creates a AxisAlignedBox from two bounding boxes.
        /// </summary>
        /// <param name="original">The first bounding box.</param>
        /// <param name="additional">The second bounding box.</param>
        /// <returns>The newly created AxisAlignedBox.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisAlignedBox CreateMerged(AxisAlignedBox original, AxisAlignedBox additional)
        {
            var ret = new AxisAlignedBox();
            CreateMerged(ref original, ref additional, out ret);
            return ret;
        }

        /// <summary>
        /// Creates a AxisAlignedBox from two existing AxisAlignedBoxes.
        /// </summary>
        /// <param name="original">The AxisAlignedBox to be the first bounding box.</param>
        /// <param name="additional">The AxisAlignedBox to be the second bounding box.</param>
        /// <param name="result">The newly created AxisAlignedBox.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateMerged(ref AxisAlignedBox original, ref AxisAlignedBox additional,
            out AxisAlignedBox result)
        {
            var max = new Vector3D(System.Math.Max(original.Max.X, additional.Max.X),
                System.Math.Max(original.Max.Y, additional.Max.Y), System.Math.Max(original.Max.Z, additional.Max.Z));
            var min = new Vector3D(System.Math.Min(original.Min.X, additional.Min.X),
                System.Math.Min(original.Min.Y, additional.Min.Y), System.Math.Min(original.Min.Z, additional.Min.Z));

            result = new AxisAlignedBox(min, max);
        }

        /// <summary>
        /// Returns the distance of the supplied AxisAlignedBox to the given point.
        /// </summary>
        /// <param name="axisAlignedBox">The AxisAlignedBox.</param>
        /// <param name="value">The point to check the distance for.</param>
        /// <param name="distance">The distance of that point. If the point is contained in the box it returns 0.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Distance(ref AxisAlignedBox axisAlignedBox, ref Vector3D value, out double distance)
        {
            // Each axis adds the gap to the nearer face only when the point lies outside that
            // slab. For example, a point at (3,0,0) and the box [0,1]³ gives gap 2, so the
            // distance is 2. A point inside gives 0.
            double num = 0.0;

            if (value.X < axisAlignedBox.Min.X)
            {
                double num2 = axisAlignedBox.Min.X - value.X;
                num += num2 * num2;
            }
            else if (value.X > axisAlignedBox.Max.X)
            {
                double num3 = value.X - axisAlignedBox.Max.X;
                num += num3 * num3;
            }

            if (value.Y < axisAlignedBox.Min.Y)
            {
                double num4 = axisAlignedBox.Min.Y - value.Y;
                num += num4 * num4;
            }
            else if (value.Y > axisAlignedBox.Max.Y)
            {
                double num5 = value.Y - axisAlignedBox.Max.Y;
                num += num5 * num5;
            }

            if (value.Z < axisAlignedBox.Min.Z)
            {
                double num6 = axisAlignedBox.Min.Z - value.Z;
                num += num6 * num6;
            }
            else if (value.Z > axisAlignedBox.Max.Z)
            {
                double num7 = value.Z - axisAlignedBox.Max.Z;
                num += num7 * num7;
            }

            distance = System.Math.Sqrt(num);
        }

        /// <summary>
        /// Returns the squared distance of the supplied AxisAlignedBox to the given point.
        /// </summary>
        /// <param name="axisAlignedBox">The AxisAlignedBox.</param>
        /// <param name="value">The point to check the squared distance for.</param>
        /// <param name="distance">The squared distance of that point. If the point is contained in the box it returns 0.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DistanceSquared(ref AxisAlignedBox axisAlignedBox, ref Vector3D value, out double distance)
        {
            // This uses the same per-axis gaps as Distance but skips Sqrt, so comparisons against
            // a squared radius need no root.
            double res = 0.0;

            if (value.X < axisAlignedBox.Min.X)
            {
                double num2 = axisAlignedBox.Min.X - value.X;
                res += num2 * num2;
            }
            else if (value.X > axisAlignedBox.Max.X)
            {
                double num3 = value.X - axisAlignedBox.Max.X;
                res += num3 * num3;
            }

            if (value.Y < axisAlignedBox.Min.Y)
            {
                double num4 = axisAlignedBox.Min.Y - value.Y;
                res += num4 * num4;
            }
            else if (value.Y > axisAlignedBox.Max.Y)
            {
                double num5 = value.Y - axisAlignedBox.Max.Y;
                res += num5 * num5;
            }

            if (value.Z < axisAlignedBox.Min.Z)
            {
                double num6 = axisAlignedBox.Min.Z - value.Z;
                res += num6 * num6;
            }
            else if (value.Z > axisAlignedBox.Max.Z)
            {
                double num7 = value.Z - axisAlignedBox.Max.Z;
                res += num7 * num7;
            }

            distance = res;
        }

        /// <summary>
        /// Expands an <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="axisAlignedBox">The axisAlignedBox to expand.</param>
        /// <param name="expansionSize">Specifies how much to expand each dimension.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Expand(ref AxisAlignedBox axisAlignedBox, double expansionSize)
        {
            // A negative size shrinks the box, and one larger than half the extent makes Min pass
            // Max, so IsUndefined becomes true.
            var expansion = new Vector3D(expansionSize);

            axisAlignedBox.Min -= expansion;
            axisAlignedBox.Max += expansion;
        }

        /// <summary>
        /// Expands an <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="axisAlignedBox">The axisAlignedBox to expand.</param>
        /// <param name="expansion">Specifies how much to expand each dimension.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Expand(ref AxisAlignedBox axisAlignedBox, ref Vector3D expansion)
        {
            axisAlignedBox.Min -= expansion;
            axisAlignedBox.Max += expansion;
        }

        /// <summary>
        /// Implements the equality operator.
        /// </summary>
        /// <param name="left">The left hand side.</param>
        /// <param name="right">The right hand side.</param>
        /// <returns>true if the instances are the same, otherwise false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AxisAlignedBox left, AxisAlignedBox right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Implements the not equality operator.
        /// </summary>
        /// <param name="left">The left hand side.</param>
        /// <param name="right">The right hand side.</param>
        /// <returns>true if the instances are not the same, otherwise false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AxisAlignedBox left, AxisAlignedBox right)
        {
            return !left.Equals(right);
        }

        #endregion

        #region instance

        /// <summary>
        /// Adds the box to the given value and returns a new bounding box.
        /// </summary>
        /// <param name="value">The value to add.</param>
        /// <returns>The new AxisAlignedBox.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisAlignedBox Add(Vector3D value)
        {
            // This translates both corners by the value, so the box is moved and not grown. For
            // example, [0,1] on X plus 2 gives [2,3].
            double num = this.Min.X + value.X;
            double num2 = this.Min.Y + value.Y;
            double num3 = this.Min.Z + value.Z;
            double num4 = this.Max.X + value.X;
            double num5 = this.Max.Y + value.Y;
            double num6 = this.Max.Z + value.Z;

            return new AxisAlignedBox(new Vector3D(num, num2, num3), new Vector3D(num4, num5, num6));
        }

        /// <summary>
        /// Check whether this bounding box contains another bounding box or not.
        /// </summary>
        /// <param name="axisAlignedBox">The other bounding box for the containment check.</param>
        /// <returns>The check result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContainmentKind Contains(AxisAlignedBox axisAlignedBox)
        {
            ContainmentKind ret;
            Contains(ref axisAlignedBox, out ret);
            return ret;
        }

        /// <summary>
        /// Check whether this bounding box contains another bounding box or not.
        /// </summary>
        /// <param name="axisAlignedBox">The other bounding box for the containment check.</param>
        /// <param name="result">The check result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Contains(ref AxisAlignedBox axisAlignedBox, out ContainmentKind result)
        {
            // The outer condition is an overlap test for each axis, with touching faces counting
            // as overlap. Inside, any side of the other box that reaches past this box lowers the
            // result from Contains to Intersects.
            result = ContainmentKind.Disjoint;
            // Intersects(axisAlignedBox) == true
            if (

                (this.Max.X >= axisAlignedBox.Min.X && this.Max.X <= axisAlignedBox.Max.X || this.Min.X <= axisAlignedBox.Max.X && this.Min.X >= axisAlignedBox.Min.X ||
                 this.Min.X <= axisAlignedBox.Min.X && this.Max.X >= axisAlignedBox.Max.X) &&

                (this.Max.Y >= axisAlignedBox.Min.Y && this.Max.Y <= axisAlignedBox.Max.Y || this.Min.Y <= axisAlignedBox.Max.Y && this.Min.Y >= axisAlignedBox.Min.Y ||
                 this.Min.Y <= axisAlignedBox.Min.Y && this.Max.Y >= axisAlignedBox.Max.Y) &&

                (this.Max.Z >= axisAlignedBox.Min.Z && this.Max.Z <= axisAlignedBox.Max.Z || this.Min.Z <= axisAlignedBox.Max.Z && this.Min.Z >= axisAlignedBox.Min.Z ||
                 this.Min.Z <= axisAlignedBox.Min.Z && this.Max.Z >= axisAlignedBox.Max.Z)
            )
            {
                ContainmentKind containmentKind = ContainmentKind.Contains;
                if (axisAlignedBox.Min.X < this.Min.X)
                {
                    containmentKind = ContainmentKind.Intersects;
                }
                if (axisAlignedBox.Max.X > this.Max.X)
                {
                    containmentKind = ContainmentKind.Intersects;
                }
                if (axisAlignedBox.Min.Y < this.Min.Y)
                {
                    containmentKind = ContainmentKind.Intersects;
                }
                if (axisAlignedBox.Max.Y > this.Max.Y)
                {
                    containmentKind = ContainmentKind.Intersects;
                }
                if (axisAlignedBox.Min.Z < this.Min.Z)
                {
                    containmentKind = ContainmentKind.Intersects;
                }
                if (axisAlignedBox.Max.Z > this.Max.Z)
                {
                    containmentKind = ContainmentKind.Intersects;
                }
                result = containmentKind;
            }
        }

        /// <summary>
        /// Check whether this bounding box contains a point or not.
        /// </summary>
        /// <param name="point">The point for the containment check.</param>
        /// <returns>The check result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContainmentKind Contains(Vector3D point)
        {
            ContainmentKind ret;
            Contains(ref point, out ret);
            return ret;
        }

        /// <summary>
        /// Check whether this bounding box contains a point or not.
        /// </summary>
        /// <param name="point">The point for the containment check.</param>
        /// <param name="result">The check result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Contains(ref Vector3D point, out ContainmentKind result)
        {
            if (point.X < this.Min.X)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            if (point.X > this.Max.X)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            if (point.Y < this.Min.Y)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            if (point.Y > this.Max.Y)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            if (point.Z < this.Min.Z)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            if (point.Z > this.Max.Z)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            result = ContainmentKind.Contains;
        }

        /// <summary>
        /// Check whether this bounding box contains a given sphere or not.
        /// </summary>
        /// <param name="sphere">The sphere for the containment check.</param>
        /// <returns>The check result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContainmentKind Contains(Sphere3 sphere)
        {
            ContainmentKind ret;
            Contains(ref sphere, out ret);
            return ret;
        }

        /// <summary>
        /// Check whether this bounding box contains a given sphere or not.
        /// </summary>
        /// <param name="sphere">The sphere for the containment check.</param>
        /// <param name="result">The check result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Contains(ref Sphere3 sphere, out ContainmentKind result)
        {
            // Disjoint is decided first from the closest-point distance. The sphere is contained
            // only if its bounding cube fits inside the box on all six sides. Touching a face from
            // outside counts as Intersects, because a squared distance equal to r² is not greater
            // than it.
            result = ContainmentKind.Contains;
            double result2;
            DistanceSquared(ref this, ref sphere.Center, out result2);
            if (result2 > sphere.Radius * sphere.Radius)
            {
                result = ContainmentKind.Disjoint;
                return;
            }
            if (sphere.Center.X - sphere.Radius < this.Min.X || sphere.Center.X + sphere.Radius > this.Max.X ||
                sphere.Center.Y - sphere.Radius < this.Min.Y || sphere.Center.Y + sphere.Radius > this.Max.Y ||
                sphere.Center.Z - sphere.Radius < this.Min.Z || sphere.Center.Z + sphere.Radius > this.Max.Z)
            {
                result = ContainmentKind.Intersects;
            }
        }

        /// <summary>
        /// Returns the distance of the AxisAlignedBox to the given point.
        /// </summary>
        /// <param name="value">The point to check the distance for.</param>
        /// <returns>The distance of that point. If the point is contained in the box it returns 0.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Distance(Vector3D value)
        {
            double distance;
            Distance(ref this, ref value, out distance);
            return distance;
        }

        /// <summary>
        /// Returns the squared distance of the AxisAlignedBox to the given point.
        /// </summary>
        /// <param name="value">The point to check the squared distance for.</param>
        /// <returns>The squared distance of that point. If the point is contained in the box it returns 0.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double DistanceSquared(Vector3D value)
        {
            double distance;
            DistanceSquared(ref this, ref value, out distance);
            return distance;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return obj is AxisAlignedBox && Equals((AxisAlignedBox)obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="AxisAlignedBox" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="AxisAlignedBox" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="AxisAlignedBox" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(AxisAlignedBox other)
        {
            // Equality is exact on all components, with no tolerance. GetHashCode combines the
            // same two fields, so the two stay consistent.
            return Min.Equals(other.Min) && Max.Equals(other.Max);
        }

        /// <summary>
        /// Expands an <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="expansionSize">Specifies how much to expand each dimension.(adds and subtracts this value)</param>
        /// <returns>The expanded <see cref="AxisAlignedBox" />.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisAlignedBox Expand(double expansionSize)
        {
            var expansion = new Vector3D(expansionSize);
            var expandedAxisAlignedBox = new AxisAlignedBox(Min - expansion, Max + expansion);

            return expandedAxisAlignedBox;
        }

        /// <summary>
        /// Expands an <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="expansion">Specifies how much to expand each dimension.(adds and subtracts this value)</param>
        /// <returns>The expanded <see cref="AxisAlignedBox" />.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisAlignedBox Expand(Vector3D expansion)
        {
            var expandedAxisAlignedBox = new AxisAlignedBox(Min - expansion, Max + expansion);

            return expandedAxisAlignedBox;
        }

        /// <summary>
        /// Gets the corner vertices of this bounding box.
        /// </summary>
        /// <returns>The corner vertices of this bounding box.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector3D[] GetCorners()
        {
            var corners = new Vector3D[8];
            GetCorners(corners);
            return corners;
        }

        /// <summary>
        /// Gets the corner vertices of this bounding box.
        /// </summary>
        /// <param name="corners">The preallocated result array. Must not be null.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCorners(Vector3D[] corners)
        {
            // A box whose Min and Max are both the zero vector counts as undefined here, which
            // also rejects a real degenerate box sitting exactly at the origin. UndefinedBox and
            // NaNBox pass this check.
            if (Max == default(Vector3D) && Min == default(Vector3D))
            {
                throw new InvalidOperationException("the AxisAlignedBox is not defined.");
            }
            if (corners == null)
            {
                throw new ArgumentNullException("corners");
            }

            // The corners follow a fixed order. Indices 0 to 3 lie on the Max.Z face, going round
            // (Min.X,Max.Y), (Max.X,Max.Y), (Max.X,Min.Y), (Min.X,Min.Y). Indices 4 to 7 repeat
            // that ring on the Min.Z face. GetShape depends on this order to build its edges.
            corners[0].X = Min.X;
            corners[0].Y = Max.Y;
            corners[0].Z = Max.Z;
            corners[1].X = Max.X;
            corners[1].Y = Max.Y;
            corners[1].Z = Max.Z;
            corners[2].X = Max.X;
            corners[2].Y = Min.Y;
            corners[2].Z = Max.Z;
            corners[3].X = Min.X;
            corners[3].Y = Min.Y;
            corners[3].Z = Max.Z;
            corners[4].X = Min.X;
            corners[4].Y = Max.Y;
            corners[4].Z = Min.Z;
            corners[5].X = Max.X;
            corners[5].Y = Max.Y;
            corners[5].Z = Min.Z;
            corners[6].X = Max.X;
            corners[6].Y = Min.Y;
            corners[6].Z = Min.Z;
            corners[7].X = Min.X;
            corners[7].Y = Min.Y;
            corners[7].Z = Min.Z;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>Hash code</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return Min.GetHashCode() ^ (Max.GetHashCode() * 397);
        }

        /// <summary>
        /// Returns the edges of this AxisAlignedBox as a <see cref="LineSegmentList"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineSegmentList GetShape()
        {
            var corners = GetCorners();
            // These are the twelve box edges: four around the Max.Z face, four vertical edges
            // pairing i with i+4, and four around the Min.Z face. Reordering the corners in
            // GetCorners would connect the wrong points.
            return new LineSegmentList(new[] {
                       new LineSegment(new Point3(corners[0]), new Point3(corners[1])),
                       new LineSegment(new Point3(corners[1]), new Point3(corners[2])),
                       new LineSegment(new Point3(corners[2]), new Point3(corners[3])),
                       new LineSegment(new Point3(corners[3]), new Point3(corners[0])),
                       new LineSegment(new Point3(corners[0]), new Point3(corners[4])),
                       new LineSegment(new Point3(corners[1]), new Point3(corners[5])),
                       new LineSegment(new Point3(corners[2]), new Point3(corners[6])),
                       new LineSegment(new Point3(corners[3]), new Point3(corners[7])),
                       new LineSegment(new Point3(corners[4]), new Point3(corners[5])),
                       new LineSegment(new Point3(corners[5]), new Point3(corners[6])),
                       new LineSegment(new Point3(corners[6]), new Point3(corners[7])),
                       new LineSegment(new Point3(corners[7]), new Point3(corners[4]))
                       });
        }

        /// <summary>
        /// Check whether this bounding box intersects another bounding box or not.
        /// </summary>
        /// <param name="axisAlignedBox">The other bounding box for the intersection test.</param>
        /// <returns>The test result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersects(AxisAlignedBox axisAlignedBox)
        {
            bool result;
            Intersects(ref axisAlignedBox, out result);
            return result;
        }

        /// <summary>
        /// Check whether this bounding box intersects another bounding box or not.
        /// </summary>
        /// <param name="axisAlignedBox">The other bounding box for the intersection test.</param>
        /// <param name="result">The test result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Intersects(ref AxisAlignedBox axisAlignedBox, out bool result)
        {
            // Contains tests overlap in both directions, and the second call covers the case where
            // this box lies inside the other.
            var containment = default(ContainmentKind);
            Contains(ref axisAlignedBox, out containment);
            if (containment != ContainmentKind.Disjoint)
            {
                result = true;
                return;
            }
            // This call passes this box by ref, so it is only reading it, but the call on the
            // other box relies on its Contains not changing its argument.
            axisAlignedBox.Contains(ref this, out containment);
            if (containment != ContainmentKind.Disjoint)
            {
                result = true;
                return;
            }
            result = false;
            return;
        }

        /// <summary>
        /// Check whether this bounding box intersects a given plane or not.
        /// </summary>
        /// <param name="plane">The plane for the intersection test.</param>
        /// <returns>The test result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaneIntersectionKind Intersects(Plane3 plane)
        {
            PlaneIntersectionKind ret;
            Intersects(ref plane, out ret);
            return ret;
        }

        /// <summary>
        /// Check whether this bounding box intersects a given plane or not.
        /// </summary>
        /// <param name="plane">The plane for the intersection test.</param>
        /// <param name="result">The test result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Intersects(ref Plane3 plane, out PlaneIntersectionKind result)
        {
            // This picks the corner that lies furthest against the plane normal on each axis. If
            // even that corner has positive distance, the whole box is in front.
            var point = default(Vector3D);
            point.X = plane.Normal.X >= 0.0 ? this.Min.X : this.Max.X;
            point.Y = plane.Normal.Y >= 0.0 ? this.Min.Y : this.Max.Y;
            point.Z = plane.Normal.Z >= 0.0 ? this.Min.Z : this.Max.Z;
            double num = plane.Distance(point);

            if (num > 0)
            {
                result = PlaneIntersectionKind.Front;
                return;
            }

            // This picks the corner that lies furthest along the normal. If it is still behind,
            // every corner is behind. Otherwise the box straddles the plane or touches it, and a
            // distance of exactly zero counts as Intersecting.
            point.X = plane.Normal.X >= 0.0 ? this.Max.X : this.Min.X;
            point.Y = plane.Normal.Y >= 0.0 ? this.Max.Y : this.Min.Y;
            point.Z = plane.Normal.Z >= 0.0 ? this.Max.Z : this.Min.Z;
            double num2 = plane.Distance(point);

            result = num2 < 0
                         ? PlaneIntersectionKind.Back
                         : PlaneIntersectionKind.Intersecting;
        }

        /// <summary>
        /// Returns whether the box intersects the ray
        /// </summary>
        /// <returns>Returns the minimum distance to the intersection point or null if no intersection occurs.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double? Intersects(Ray3 ray)
        {
            double? ret;
            Intersects(ref ray, out ret);
            return ret;
        }

        /// <summary>
        /// Returns whether the box intersects the ray
        /// </summary>
        /// <param name="ray">The ray</param>
        /// <param name="result">Returns the minimum distance to the intersection point or null if no intersection occurs.</param>
        /// <param name="tolerance">Optional tolerance for intersect check.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Intersects(ref Ray3 ray, out double? result, double tolerance = 0.0)
        {
            // This is the slab method. num is the largest entry parameter and num2 the smallest
            // exit parameter. Starting num at 0 means a hit behind the origin is not reported, and
            // a ray starting inside the box returns 0.
            double num = 0.0;
            double num2 = double.MaxValue;

            // Tolerance is subtracted from the absolute direction component, so a larger tolerance
            // makes more axes count as parallel. Such an axis is not divided by; the ray must
            // start within the slab, which the tolerance narrows on both sides.
            if (System.Math.Abs(ray.Direction.X) - tolerance < MathPrecision.DefaultEpsilon)
            {
                if (ray.Position.X - tolerance < this.Min.X || ray.Position.X + tolerance > this.Max.X)
                {
                    result = null;
                    return;
                }
            }
            else
            {
                // Dividing by a small but non-zero component can give very large parameters.
                // Swapping afterwards keeps num4 as entry and num5 as exit when the direction is
                // negative.
                double num3 = 1.0 / ray.Direction.X;
                double num4 = (this.Min.X - tolerance - ray.Position.X) * num3;
                double num5 = (this.Max.X + tolerance - ray.Position.X) * num3;

                if (num4 > num5)
                {
                    double num6 = num4;
                    num4 = num5;
                    num5 = num6;
                }

                num = System.Math.Max(num4, num);
                num2 = System.Math.Min(num5, num2);

                // The entry has passed the exit, so the ray misses this slab. An example: entries
                // 2 and 5 with exits 4 and 7 give num=5 > num2=4, which is a miss.
                if (num > num2)
                {
                    result = null;
                    return;
                }
            }

            if (System.Math.Abs(ray.Direction.Y) - tolerance < MathPrecision.DefaultEpsilon)
            {
                if (ray.Position.Y - tolerance < this.Min.Y || ray.Position.Y + tolerance > this.Max.Y)
                {
                    result = null;
                    return;
                }
            }
            else
            {
                double num7 = 1.0 / ray.Direction.Y;
                double num8 = (this.Min.Y - tolerance - ray.Position.Y) * num7;
                double num9 = (this.Max.Y + tolerance - ray.Position.Y) * num7;

                if (num8 > num9)
                {
                    double num10 = num8;
                    num8 = num9;
                    num9 = num10;
                }

                num = System.Math.Max(num8, num);
                num2 = System.Math.Min(num9, num2);

                if (num > num2)
                {
                    result = null;
                    return;
                }
            }

            if (System.Math.Abs(ray.Direction.Z) - tolerance < MathPrecision.DefaultEpsilon)
            {
                if (ray.Position.Z - tolerance < this.Min.Z || ray.Position.Z + tolerance > this.Max.Z)
                {
                    result = null;
                    return;
                }
            }
            else
            {
                double num11 = 1.0 / ray.Direction.Z;
                double num12 = (this.Min.Z - tolerance - ray.Position.Z) * num11;
                double num13 = (this.Max.Z + tolerance - ray.Position.Z) * num11;

                if (num12 > num13)
                {
                    double num14 = num12;
                    num12 = num13;
                    num13 = num14;
                }

                num = System.Math.Max(num12, num);
                num2 = System.Math.Min(num13, num2);

                if (num > num2)
                {
                    result = null;
                    return;
                }
            }
            // This is the parameter along the ray, not a length. It equals a distance only when
            // the direction has unit length.
            result = new double?(num);
        }

        /// <summary>
        /// Check whether this bounding box intersects a given sphere or not.
        /// </summary>
        /// <param name="sphere">The sphere for the intersection test.</param>
        /// <returns>The test result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersects(Sphere3 sphere)
        {
            bool result;
            Intersects(ref sphere, out result);
            return result;
        }

        /// <summary>
        /// Check whether this bounding box intersects a given sphere or not.
        /// </summary>
        /// <param name="sphere">The sphere for the intersection test.</param>
        /// <param name="result">The test result.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Intersects(ref Sphere3 sphere, out bool result)
        {
            double num;
            DistanceSquared(ref this, ref sphere.Center, out num);
            // Equality counts, so a sphere that only touches the box intersects it.
            result = (num <= sphere.Radius * sphere.Radius);
        }

        /// <summary>
        /// Merges one or more Vectors
        /// </summary>
        /// <param name="point">Vectors to merge</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IPoint2 point)
        {
            // Z stays 0, so merging a 2D point pulls the box's Z range to include 0.
            var vector3D = default(Vector3D);
            vector3D.X = point.GetX();
            vector3D.Y = point.GetY();
            Merge(ref vector3D);
        }

        /// <summary>
        /// Merges one or more Vectors
        /// </summary>
        /// <param name="point">Vectors to merge</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IPoint3 point)
        {
            var vector3D = default(Vector3D);
            vector3D.X = point.GetX();
            vector3D.Y = point.GetY();
            vector3D.Z = point.GetZ();
            Merge(ref vector3D);
        }

        /// <summary>
        /// Merges one or more <see cref="IPoint3" />
        /// </summary>
        /// <param name="points">Vectors to merge</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IEnumerable<IPoint3> points)
        {
            foreach (var point in points)
            {
                Merge(point);
            }
        }

        /// <summary>
        /// Merges one or more Vectors
        /// </summary>
        /// <param name="vectors">Vectors to merge</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IEnumerable<Vector3D> vectors)
        {
            foreach (var v in vectors)
            {
                Vector3D temp = v;
                Merge(ref temp);
            }
        }

        /// <summary>
        /// Merges the specified vector.
        /// </summary>
        /// <param name="vector">The vector.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(ref Vector3D vector)
        {
            // Merging works in place on this struct. When it is called on a copy, such as a
            // readonly field or a value returned by a property, the change is lost.
            Min = Vector3D.GetComponentwiseMin(Min, vector);
            Max = Vector3D.GetComponentwiseMax(Max, vector);
        }

        /// <summary>
        /// Merges one or more Vectors
        /// </summary>
        /// <param name="vectors">Vectors to merge</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(params Vector3D[] vectors)
        {
            foreach (var v in vectors)
            {
                Vector3D temp = v;
                Merge(ref temp);
            }
        }

        /// <summary>
        /// Merges the specified line segment.
        /// </summary>
        /// <param name="lineSegment">The line segment.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(LineSegment lineSegment)
        {
            Merge(lineSegment.Start);
            Merge(lineSegment.End);
        }

        /// <summary>
        /// Merges the specified line segments.
        /// </summary>
        /// <param name="lineSegments">The line segments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IEnumerable<LineSegment> lineSegments)
        {
            Merge(lineSegments.GetVectors());
        }

        /// <summary>
        /// Merges the specified triangle.
        /// </summary>
        /// <param name="triangle">The triangle.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(Triangle triangle)
        {
            Merge(triangle.A);
            Merge(triangle.B);
            Merge(triangle.C);
        }

        /// <summary>
        /// Merges the specified triangles.
        /// </summary>
        /// <param name="triangles">The triangles.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IEnumerable<Triangle> triangles)
        {
            Merge(triangles.GetVectors());
        }

        /// <summary>
        /// Merges the specified quad.
        /// </summary>
        /// <param name="quad">The quad.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(Quad quad)
        {
            Merge(quad.A);
            Merge(quad.B);
            Merge(quad.C);
            Merge(quad.D);
        }

        /// <summary>
        /// Merges the specified quads.
        /// </summary>
        /// <param name="quads">The quads.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(IEnumerable<Quad> quads)
        {
            Merge(quads.GetVectors());
        }

        /// <summary>
        /// Merges the specified other box.
        /// </summary>
        /// <param name="otherBox">The other box.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(ref AxisAlignedBox otherBox)
        {
            // Merging UndefinedBox changes nothing here, but merging NaNBox has a result that
            // depends on how GetComponentwiseMin handles NaN.
            Min = Vector3D.GetComponentwiseMin(Min, otherBox.Min);
            Max = Vector3D.GetComponentwiseMax(Max, otherBox.Max);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> with the minimum and maximum bounds.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format("{0} {1}", Min, Max);
        }

        /// <summary>
        /// Transforms the box with the given matrix and encloses the transformed corners.
        /// </summary>
        /// <param name="transformation">The transformation.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Transform(Matrix4D transformation)
        {
            // GetCorners throws InvalidOperationException when both Min and Max are the zero
            // vector, so a default-constructed box cannot be transformed.
            var corners = GetCorners().Select(c => Vector3D.Transform(c, transformation)).ToArray();

            // The new bounds enclose all eight transformed corners, so under a rotation the box
            // grows rather than fitting the shape tightly. For example, a unit cube turned 45
            // degrees about Z spans about 1.414 in X and in Y.
            Min = new Vector3D(corners.Min(c => c.X), corners.Min(c => c.Y), corners.Min(c => c.Z));
            Max = new Vector3D(corners.Max(c => c.X), corners.Max(c => c.Y), corners.Max(c => c.Z));
        }

        #endregion
    }
}
