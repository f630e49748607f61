/*
 * Represents an arc fitted through an ordered list of points. Center, radius, plane normal and
 * sector angle are computed lazily on first access and cached under SyncRoot until a transform or
 * ReConstruct clears them. Three points give the exact circle through them. More points go through
 * several steps: average the start–interior–end plane normals, project onto that plane, and pick
 * the best three-point arc as a seed. The points are then rotated into the nearest coordinate
 * plane, refined by weighted Gauss-Newton, and the center is rotated back. Start and End are
 * always the first and last fit points.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    [Serializable]
    public class BestFitArc : ArcBase
    {
        /// <summary>
        /// Ordered fit points; only this list is serialized, and the derived fields below are
        /// rebuilt from it on demand.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "fp")]
        private readonly List<IPoint3> fitPoints;

        /// <summary>
        /// Null marks an empty cache; EvaluateBestFitArcLazy tests this field alone to decide
        /// whether to recompute.
        /// </summary>
        [NonSerialized]
        private IPoint3 center;

        [NonSerialized]
        private Vector3D normal;

        [NonSerialized]
        private double radius;

        [NonSerialized]
        private double sectorAngle;

        public BestFitArc(IEnumerable<IPoint3> fitPoints, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.fitPoints = new List<IPoint3>();
            this.normal = Vector3D.UnitZ;
            this.radius = double.NaN;
            this.sectorAngle = double.NaN;
            // The caller's sequence is enumerated once into an owned list, so later changes to
            // that collection do not affect this arc.
            this.fitPoints.AddRange(fitPoints);
        }

        public override IPoint3 Center
        {
            get
            {
                this.EvaluateBestFitArcLazy();
                return this.center;
            }
        }

        /// <summary>
        /// Null when there are no fit points; Start behaves the same way.
        /// </summary>
        public override IPoint3 End => this.fitPoints.LastOrDefault();

        public override Vector3D Normal
        {
            get
            {
                this.EvaluateBestFitArcLazy();
                return this.normal;
            }
        }

        public override double Radius
        {
            get
            {
                this.EvaluateBestFitArcLazy();
                return this.radius;
            }
        }

        public override double SectorAngle
        {
            get
            {
                this.EvaluateBestFitArcLazy();
                return this.sectorAngle;
            }
        }

        public override IPoint3 Start => this.fitPoints.FirstOrDefault();

        /// <summary>
        /// Axis-aligned plane used for the 2D fit; each kind names the two coordinates that are
        /// kept, and the remaining axis is its normal.
        /// </summary>
        private enum PlaneKind
        {
            XY,
            XZ,
            YZ,
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return this.fitPoints;
        }

        public override ICurve GetReversed()
        {
            // Reversing the order swaps Start and End; the new instance starts with an empty
            // cache.
            return new BestFitArc(Enumerable.Reverse(this.fitPoints), this.Dimension);
        }

        /// <summary>
        /// A null point or a point not in the list returns this same instance unchanged; only a
        /// real removal builds a new shape.
        /// </summary>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException(nameof(equalityComparer));
            }

            if (!GetConstructionVertices().Contains(point, equalityComparer))
            {
                return this;
            }

            // Every point equal to the argument under the comparer is dropped, so duplicates all
            // go in one call.
            var construction = fitPoints
                .WhereNot(p => equalityComparer.Equals(p, point))
                .ToList();

            // The shape is downgraded by the remaining count. Five points minus one leaves four
            // and stays a BestFitArc; three become an exact Arc, two a LineSegment, one the bare
            // point and none null.
            switch (construction.Count)
            {
                case 0:
                    return null;
                case 1:
                    return construction[0];
                case 2:
                    return new LineSegment(construction[0], construction[1], this.Dimension);
                case 3:
                    return new Arc(construction[0], construction[1], construction[2], this.Dimension);
                default:
                    return new BestFitArc(construction, this.Dimension);
            }
        }

        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // A context that already holds this shape has seen it, so it is skipped; this keeps a
            // shape reached twice from being transformed twice.
            if (context != null && !context.Add(this))
            {
                return;
            }

            // Cached geometry depends on the points, so it is invalidated before they move.
            this.ClearCache();

            foreach (var p in this.fitPoints.WhereNotNull())
            {
                p.Transform(ref transform, context);
            }
        }

        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context != null && !context.Add(this))
            {
                return true;
            }

            this.ClearCache();

            foreach (var p in this.fitPoints.WhereNotNull())
            {
                // Stops at the first failing point: earlier points stay transformed, later ones
                // are untouched, and the cache is already cleared.
                if (!p.Transform(shapeTransform, context))
                {
                    return false;
                }
            }

            return true;
        }

        public override bool ReConstruct()
        {
            this.ClearCache();

            return true;
        }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitBestFitArc(this);
        }

        /// <summary>
        /// Resets to the constructor's defaults; center returns to null so the next property read
        /// recomputes.
        /// </summary>
        protected override void ClearCache()
        {
            lock (this.SyncRoot)
            {
                this.center = null;
                this.radius = double.NaN;
                this.sectorAngle = double.NaN;
                this.normal = Vector3D.UnitZ;
                base.ClearCache();
            }
        }

        /// <summary>
        /// The lock makes the null check and the fill atomic, so concurrent readers see either an
        /// empty cache or a complete result.
        /// </summary>
        protected virtual void EvaluateBestFitArcLazy()
        {
            lock (this.SyncRoot)
            {
                if (this.center != null)
                {
                    return;
                }

                var end = this.End;
                var construction = this.fitPoints;
                // For XYH every point is flattened to the start's Z, so the fit runs in a
                // horizontal plane.
                if (this.Dimension == DimensionKind.XYH)
                {
                    // make arc 2D
                    end = new Point3(this.End) { Z = this.Start.GetZ() };
                    construction = this.fitPoints.Select(p => new Point3(p) { Z = this.Start.GetZ() }).ToList<IPoint3>();
                }

                // Exactly three points define a unique circle, so no fitting is needed and normal
                // keeps its current value.
                if (construction.Count == 3)
                {
                    var arc = new Arc(this.Start, construction[1], this.End, DimensionKind.XYZ);
                    this.center = arc.Center;
                    this.radius = arc.Radius;
                    this.sectorAngle = arc.SectorAngle;
                    return;
                }

                if (construction.Count > 3)
                {
                    // The normal is averaged over every start–interior–end triple, which spreads
                    // the influence of noise in any single interior point.
                    this.normal = GetAverageNormal(this.Start, end, construction);
                    // Points are projected onto the plane through Start, so the later 2D fit sees
                    // a truly planar set.
                    var projection = construction.Select(point => Project(point, this.Start, this.normal)).ToList();
                    // The seed arc supplies the starting center and radius for the iteration and
                    // the fallback if it fails.
                    var arc = GetAproximateArc(this.Start, end, projection);

                    // Fitting in the axis plane closest to the normal keeps the rotation small;
                    // for example, a normal of (0.1, 0.2, 0.97) maps to XY and is rotated onto
                    // UnitZ.
                    var vectorType = GetPlaneKind(this.normal);
                    var vectorNormal = GetNormal(vectorType);
                    var forward = Quaternion4D.CreateFromVectors(this.normal, vectorNormal);
                    var points2d = projection.Select(point => Rotate(point, ref forward)).ToList();

                    var centerPt = Rotate(arc.Center, ref forward);
                    var xCenter = centerPt.GetX();
                    var yCenter = centerPt.GetY();
                    var zCenter = centerPt.GetZ();
                    var r = arc.Radius;
                    // The arguments go in the order xCenter, zCenter, yCenter, which matches the
                    // parameter order of TryCalculateBestFitArc.
                    if (TryCalculateBestFitArc(points2d, vectorType, arc, ref xCenter, ref zCenter, ref yCenter, ref r))
                    {
                        var backward = Quaternion4D.CreateFromVectors(vectorNormal, this.normal);
                        var centerCorr = Rotate(new Point3(xCenter, yCenter, zCenter, DimensionKind.XYZ), ref backward);

                        xCenter = centerCorr.GetX();
                        yCenter = centerCorr.GetY();
                        zCenter = centerCorr.GetZ();

                        // The 2D fit never changes the coordinate along the dropped axis. When the
                        // least-squares plane agrees with the average normal within 0.01, that
                        // coordinate is solved from a*x + b*y + c*z + d = 0; otherwise the
                        // rotated-back value stays.
                        if (Plane3.TryCalculateBestFitPlane(construction, out var a, out var b, out var c, out var d, out var n) &&
                            Vector3D.AreParallel(ref this.normal, ref n, 0.01))
                        {
                            // center is the center of the circle and the barycenter of the plane defined by the best fit plane equation
                            switch (vectorType)
                            {
                                case PlaneKind.XZ:
                                    yCenter = (d + (a * xCenter) + (c * zCenter)) / -b;
                                    break;
                                case PlaneKind.YZ:
                                    xCenter = (d + (b * yCenter) + (c * zCenter)) / -a;
                                    break;
                                default:
                                    zCenter = (d + (a * xCenter) + (b * yCenter)) / -c;
                                    break;
                            }
                        }

                        // no need to use transformation
                        this.center = new Point3(xCenter, yCenter, zCenter, DimensionKind.XYZ);

                        this.radius = r;
                        this.sectorAngle = CalculateSectorAngle(this.Start, this.center, end, this.normal);
                        return;
                    }

                    // Fallback when the iteration fails: the best three-point seed arc.
                    this.center = arc.Center;
                    this.radius = arc.Radius;
                    this.sectorAngle = arc.SectorAngle;
                    return;
                }

                // Fewer than three points cannot define an arc; center stays null, so every access
                // tries again.
                this.normal = Vector3D.NaN;
                this.radius = double.NaN;
                this.sectorAngle = double.NaN;
            }
        }

        /// <summary>
        /// The arc-specific cache is filled first so the base evaluation can read Center, Radius
        /// and SectorAngle.
        /// </summary>
        protected override void EvaluateLazy()
        {
            this.EvaluateBestFitArcLazy();
            base.EvaluateLazy();
        }

        /// <summary>
        /// Returns the angle swept from start to end around center, measured about normal, or NaN
        /// when either radius vector has zero length or the two vectors count as parallel.
        /// </summary>
        private static double CalculateSectorAngle(
            IPoint3 start,
            IPoint3 center,
            IPoint3 end,
            Vector3D normal)
        {
            var sectorAngle = double.NaN;

            var point1 = Point3.ToVector3(start);
            var center2 = Point3.ToVector3(center);
            var point2 = Point3.ToVector3(end);

            var centerStart = point1 - center2;

            // if Z is NaN it don't work
            if (double.IsNaN(centerStart.Z))
            {
                centerStart.Z = 0;
            }

            var centerEnd = point2 - center2;

            // if Z is NaN it don't work
            if (double.IsNaN(centerEnd.Z))
            {
                centerEnd.Z = 0;
            }

            var normStart = centerStart.Length();
            var normEnd = centerEnd.Length();

            // The 1e-12 parallel test rejects degenerate directions for which the signed angle is
            // not well defined.
            if (normStart > 0 && normEnd > 0 &&
                !Vector3D.AreStrictParallel(ref centerStart, ref centerEnd, 1e-12))
            {
                sectorAngle = Vector3D.AngleBetween(centerStart, centerEnd, normal);
                // Wraps a negative signed angle into the range 0 to 2π; for example, -π/2 becomes
                // 3π/2.
                if (sectorAngle < 0.0)
                {
                    sectorAngle += Math.PI * 2;
                }
            }

            return sectorAngle;
        }

        /// <summary>
        /// Tries each interior point as the middle of a three-point arc and keeps the one whose
        /// circle has the smallest summed absolute radial error over the interior points. With n
        /// points there are n-2 candidates; fewer than three points return null.
        /// </summary>
        private static Arc GetAproximateArc(IPoint3 start, IPoint3 end, IReadOnlyList<IPoint3> points)
        {
            Arc ret = null;
            var min = double.PositiveInfinity;
            for (int i = 1; i < points.Count - 1; i++)
            {
                var arc = new Arc(start, points[i], end, DimensionKind.XYZ);

                var distance = 0d;
                for (int j = 1; j < points.Count - 1; j++)
                {
                    var pt = points[j];

                    var dx = pt.GetX() - arc.Center.GetX();
                    var dy = pt.GetY() - arc.Center.GetY();
                    var dz = pt.GetZ() - arc.Center.GetZ();

                    distance += Math.Abs(Math.Sqrt((dx * dx) + (dy * dy) + (dz * dz)) - arc.Radius);
                }

                if (distance < min)
                {
                    min = distance;
                    ret = arc;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sums the normals of the planes through start, each interior point and end, then
        /// normalizes the sum into a unit vector.
        /// </summary>
        private static Vector3D GetAverageNormal(IPoint3 start, IPoint3 end, IReadOnlyList<IPoint3> points)
        {
            Vector3D normal = Vector3D.Zero;
            for (int i = 1; i < points.Count - 1; i++)
            {
                var plane = new Plane3(start.ToVector3(), points[i].ToVector3(), end.ToVector3());
                // A collinear start–point–end triple yields a NaN normal and is skipped, so it
                // cannot poison the sum.
                if (!plane.Normal.IsPartialNaN)
                {
                    normal += plane.Normal;
                }
            }

            return Vector3D.Normalize(normal);
        }

        private static Vector3D GetNormal(PlaneKind planeKind)
        {
            switch (planeKind)
            {
                case PlaneKind.XZ:
                    return Vector3D.UnitY;
                case PlaneKind.YZ:
                    return Vector3D.UnitX;
                default:
                    return Vector3D.UnitZ;
            }
        }

        /// <summary>
        /// Picks the plane whose normal axis has the largest absolute component; ties favour YZ,
        /// then XZ.
        /// </summary>
        private static PlaneKind GetPlaneKind(Vector3D vector)
        {
            var a = Math.Abs(vector.X);
            var b = Math.Abs(vector.Y);
            var c = Math.Abs(vector.Z);

            if (a >= b && a >= c)
            {
                return PlaneKind.YZ;
            }

            if (b >= a && b >= c)
            {
                return PlaneKind.XZ;
            }

            return PlaneKind.XY;
        }

        /// <summary>
        /// Orthogonal projection onto the plane through origin. Distance is the signed offset along
        /// normal, which is exact only for a unit normal such as the one GetAverageNormal returns.
        /// </summary>
        private static IPoint3 Project(IPoint3 point, IPoint3 origin, Vector3D normal)
        {
            var pp = new Vector3D(point.GetX(), point.GetY(), point.GetZ());
            var aux = pp - new Vector3D(origin.GetX(), origin.GetY(), origin.GetZ());
            Vector3D.Dot(ref aux, ref normal, out var distance);
            return new Point3(pp - (distance * normal), DimensionKind.XYZ);
        }

        private static IPoint3 Rotate(IPoint3 point, ref Quaternion4D q)
        {
            var pt = Vector3D.Transform(Point3.ToVector3(point), q);
            return new Point3(pt.X, pt.Y, pt.Z, DimensionKind.XYZ);
        }

        /// <summary>
        /// Gauss-Newton fit of a circle in the chosen plane. Each step solves weighted normal
        /// equations for corrections to the two in-plane center coordinates and the radius. It
        /// returns true only when all three corrections fall below 1e-6 within 20 iterations; a
        /// singular step restores the seed arc's values and returns false.
        /// </summary>
        private static bool TryCalculateBestFitArc(
            IReadOnlyList<IPoint3> points,
            PlaneKind planeKind,
            ArcBase arc,
            ref double xCenter,
            ref double zCenter,
            ref double yCenter,
            ref double radius)
        {
            const int MaxItr = 20;
            const double Epsilon = 1e-6;
            var A = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Dense(points.Count, 3);
            var C = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Dense(points.Count, points.Count);
            var B = MathNet.Numerics.LinearAlgebra.Vector<double>.Build.Dense(points.Count);
            int i;
            for (i = 0; i < MaxItr; i++)
            {
                A.Clear();
                C.Clear();
                B.Clear();
                for (var j = 0; j < points.Count; j++)
                {
                    var point = points[j];
                    double a, b;
                    switch (planeKind)
                    {
                        case PlaneKind.XZ:
                            a = point.GetX() - xCenter;
                            b = point.GetZ() - zCenter;
                            break;
                        case PlaneKind.YZ:
                            a = point.GetY() - yCenter;
                            b = point.GetZ() - zCenter;
                            break;
                        default:
                            a = point.GetX() - xCenter;
                            b = point.GetY() - yCenter;
                            break;
                    }

                    var aSq = a * a;
                    var bSq = b * b;

                    // Linearizing (a-dx)² + (b-dy)² = (r+dr)² gives the row -2a·dx - 2b·dy - 2r·dr
                    // = r² - a² - b², with B holding the right side.
                    A.At(j, 0, -2 * a);
                    A.At(j, 1, -2 * b);
                    A.At(j, 2, -2 * radius);

                    // Dividing by 4(a²+b²) scales each squared-distance residual to roughly a
                    // distance error, so far and near points weigh alike.
                    var c = 1d / (4 * (aSq + bSq));
                    if (j == 0 || j == (points.Count - 1))
                    {
                        // The first and last points get 10000 times the weight, pinning the fitted
                        // circle close to Start and End.
                        c *= 10000;
                    }

                    C.At(j, j, c);
                    B.At(j, (radius * radius) - aSq - bSq);
                }

                var E = C.Multiply(A);
                var ATxE = A.Transpose().Multiply(E);
                var G = C.Multiply(B);
                var ATxG = A.Transpose().Multiply(G);
                var ATxExInv = ATxE.Inverse();

                var Z = ATxExInv.Multiply(ATxG);

                // If the inverse does not reproduce the right side within Epsilon, the system is
                // treated as singular and the fit is abandoned.
                if ((ATxE.Multiply(Z) - ATxG).InfinityNorm() > Epsilon)
                {
                    xCenter = arc.Center.GetX();
                    yCenter = arc.Center.GetY();
                    zCenter = arc.Center.GetZ();
                    radius = arc.Radius;
                    return false;
                }

                // Z holds the in-plane center corrections in entries 0 and 1 and the radius
                // correction in entry 2.
                radius = radius + Z[2];
                switch (planeKind)
                {
                    case PlaneKind.XZ:
                        xCenter = xCenter + Z[0];
                        zCenter = zCenter + Z[1];
                        break;
                    case PlaneKind.YZ:
                        yCenter = yCenter + Z[0];
                        zCenter = zCenter + Z[1];
                        break;
                    default:
                        xCenter = xCenter + Z[0];
                        yCenter = yCenter + Z[1];
                        break;
                }

                if (Math.Abs(Z[0]) < Epsilon && Math.Abs(Z[1]) < Epsilon && Math.Abs(Z[2]) < Epsilon)
                {
                    break;
                }
            }

            // Reaching MaxItr without the break means no convergence; the ref values then hold the
            // last iterate, which the caller ignores.
            return i < MaxItr;
        }
    }
}
