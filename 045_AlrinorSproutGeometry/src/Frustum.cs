/*
 * Models a frustum as a prism between matching near and far corner polygons, and answers whether
 * points, boxes, rays and segments fall inside it. Corner arrays are the only serialized state.
 * Everything derived from them (cap and side planes, absolute normals, bounding box, convexity) is
 * built lazily in a FrustumData object and rebuilt after deserialization. A convex frustum is
 * tested against one plane per side. A non-convex one is split by Triangulate into triangular
 * prisms, and a query succeeds if any prism holds the point. Planes[0] and Planes[1] are always
 * the near and far caps; the other planes come in triples per triangle only after triangulation.
 */
namespace Alrinor.Sprout.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Contracts;
    using Extensions;
    using Math;
    using Shapes;
    using Triangulation;
    using Triangulation.Delaunay;

    [Serializable]
    public class Frustum : IEquatable<Frustum>, IDeserializationCallback
    {
        /// <summary>
        /// Corner i of farCorners pairs with corner i of nearCorners to form a side edge, so both
        /// arrays must keep the same length and order.
        /// </summary>
        [DataMember(Name = "fc")]
        private readonly Vector3D[] farCorners;

        [DataMember(Name = "nc")]
        private readonly Vector3D[] nearCorners;

        /// <summary>
        /// Cached derived geometry; it is not serialized, so OnDeserialization must recreate the
        /// Lazy wrapper before any property can be read.
        /// </summary>
        [NonSerialized]
        private Lazy<FrustumData> data;

        /// <summary>
        /// Needs at least three far corners and the same number of near corners; the near count is
        /// only checked indirectly through that equality.
        /// </summary>
        public Frustum(ICollection<Vector3D> nearCorners, ICollection<Vector3D> farCorners)
        {
            if (nearCorners == null)
            {
                throw new ArgumentNullException(nameof(nearCorners));
            }

            if (farCorners == null)
            {
                throw new ArgumentNullException(nameof(farCorners));
            }

            if (farCorners.Count < 3)
            {
                throw new ArgumentException("At least 3 far corners required.");
            }

            if (farCorners.Count != nearCorners.Count)
            {
                throw new ArgumentException("The number of far corners must be equal to the number of near corners.");
            }

            // ToArray takes a snapshot, so later edits to the caller's collections do not reach
            // this frustum.
            this.nearCorners = nearCorners.ToArray();
            this.farCorners = farCorners.ToArray();

            this.Initialize();
        }

        /// <summary>
        /// Each corner is the common point of three planes, giving the order top-left, top-right,
        /// bottom-right, bottom-left on both the near and far faces.
        /// </summary>
        public Frustum(Plane3 near, Plane3 far, Plane3 left, Plane3 right, Plane3 top, Plane3 bottom)
        {
            var nearTopLeft = Plane3.IntersectionPoint(ref near, ref top, ref left);
            var nearTopRight = Plane3.IntersectionPoint(ref near, ref top, ref right);
            var nearBottomRight = Plane3.IntersectionPoint(ref near, ref bottom, ref right);
            var nearBottomLeft = Plane3.IntersectionPoint(ref near, ref bottom, ref left);

            var farTopLeft = Plane3.IntersectionPoint(ref far, ref top, ref left);
            var farTopRight = Plane3.IntersectionPoint(ref far, ref top, ref right);
            var farBottomRight = Plane3.IntersectionPoint(ref far, ref bottom, ref right);
            var farBottomLeft = Plane3.IntersectionPoint(ref far, ref bottom, ref left);

            this.nearCorners = new[] { nearTopLeft, nearTopRight, nearBottomRight, nearBottomLeft };
            this.farCorners = new[] { farTopLeft, farTopRight, farBottomRight, farBottomLeft };

            this.Initialize();
        }

        #region IDeserializationCallback Members

        /// <summary>
        /// Rebuilds the lazy data, because only the corner arrays survive serialization.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.Initialize();
        }

        #endregion

        public AxisAlignedBox BoundingBox => this.data.Value.BoundingBox;

        /// <summary>
        /// BoundaryPlanes[1] is the far cap built in the static Initialize, normalized and oriented
        /// opposite to the near cap's winding.
        /// </summary>
        public Plane3 Far => this.data.Value.BoundaryPlanes[1];

        /// <summary>
        /// Returns the internal array itself, so writing into it changes this frustum without
        /// refreshing the cached planes.
        /// </summary>
        public Vector3D[] FarCorners => this.farCorners;

        /// <summary>
        /// Convexity is judged only on the XY projection of the near corners; far corners and Z are
        /// ignored.
        /// </summary>
        public bool IsConvex => this.data.Value.IsConvex;

        public Plane3 Near => this.data.Value.BoundaryPlanes[0];

        public Vector3D[] NearCorners => this.nearCorners;

        /// <summary>
        /// Like Planes, this forces a triangulation on first use when the frustum is non-convex and
        /// not yet triangulated.
        /// </summary>
        private Vector3D[] PlaneAbsNormals
        {
            get
            {
                if (this.data.Value.Planes == null)
                {
                    this.Triangulate();
                }
                return this.data.Value.PlaneAbsNormals;
            }
        }

        /// <summary>
        /// For a convex frustum these are the boundary planes; otherwise the first read runs
        /// Triangulate, which can throw if triangulation fails.
        /// </summary>
        private Plane3[] Planes
        {
            get
            {
                if (this.data.Value.Planes == null)
                {
                    this.Triangulate();
                }
                return this.data.Value.Planes;
            }
        }

        #region IEquatable<Frustum> Members

        /// <summary>
        /// Corners are compared pairwise in stored order with a 1e-12 tolerance, so the same shape
        /// with rotated corner order counts as different.
        /// </summary>
        public bool Equals(Frustum other)
        {
            if (other == null)
            {
                return false;
            }

            // reference equality
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (this.nearCorners.Length != other.nearCorners.Length)
            {
                return false;
            }

            if (this.farCorners.Length != other.farCorners.Length)
            {
                return false;
            }

            for (var i = 0; i < this.nearCorners.Length; i++)
            {
                if (!Vector3D.AlmostEqual(this.nearCorners[i], other.nearCorners[i], 1e-12))
                {
                    return false;
                }
            }

            for (var i = 0; i < this.farCorners.Length; i++)
            {
                if (!Vector3D.AlmostEqual(this.farCorners[i], other.farCorners[i], 1e-12))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        public static bool operator ==(Frustum left, Frustum right)
        {
            return AreEqual(left, right);
        }

        public static bool operator !=(Frustum left, Frustum right)
        {
            return !AreEqual(left, right);
        }

        /// <summary>
        /// Handles nulls on either side: two nulls are equal, one null is not.
        /// </summary>
        public static bool AreEqual(Frustum a, Frustum b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            return ((object)a != null) && a.Equals(b);
        }

        /// <summary>
        /// Returns null instead of throwing when the polygon self-intersects or a non-convex
        /// frustum cannot be triangulated. The transform is called twice per vertex, with true and
        /// then false, to lift the 2D outline into two 3D corner rings.
        /// </summary>
        public static Frustum CreateFromPolygon(IEnumerable<Vector2D> vertices, Func<Vector2D, bool, Vector3D> transform)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException(nameof(vertices));
            }

            if (transform == null)
            {
                throw new ArgumentNullException(nameof(transform));
            }

            var polygon = vertices.ToList();

            // ensure that polygon is ccw
            if (Vector2D.PolygonArea(polygon) < 0)
            {
                polygon.Reverse();
            }

            // test if polygon is simple
            if (polygon.Count > 3)
            {
                // Edge i runs from vertex i to vertex i+1, and the modulo closes the ring: with 4
                // vertices, edge 3 joins vertex 3 back to vertex 0.
                var perimeter = polygon.Select((p, i) => new Segment2(p, polygon[(i + 1) % polygon.Count])).ToArray();
                for (var i = 0; i < perimeter.Length; i++)
                {
                    // Neighbouring edges share an endpoint and would always report an
                    // intersection, so j starts two edges past i. For the first edge, the upper
                    // bound leaves out the last edge, which touches the first edge at vertex 0.
                    for (var j = i + 2; j < perimeter.Length - (i == 0 ? 1 : 0); j++)
                    {
                        if (Segment2.Intersects(perimeter[i], perimeter[j]))
                        {
                            return null;
                        }
                    }
                }
            }

            // The list built with true goes in as the constructor's first argument and the one
            // built with false as its second.
            var cornersFar = polygon.Select(p => transform(p, true)).ToList();
            var cornersNear = polygon.Select(p => transform(p, false)).ToList();
            var frustum = new Frustum(cornersFar, cornersNear);

            // Triangulating here rather than on first query lets a failing triangulation turn into
            // a null result.
            if (!frustum.IsConvex)
            {
                try
                {
                    frustum.Triangulate();
                }
                catch
                {
                    return null;
                }
            }

            return frustum;
        }

        public static Frustum Transform(Frustum frustum, Matrix4D matrix)
        {
            Transform(ref frustum, ref matrix, out Frustum result);
            return result;
        }

        /// <summary>
        /// Transforms every corner by the matrix into a new frustum, so the cap planes, bounding
        /// box and convexity are recomputed from the moved corners.
        /// </summary>
        public static void Transform(ref Frustum frustum, ref Matrix4D matrix, out Frustum result)
        {
            var cornersNear = new Vector3D[frustum.NearCorners.Length];
            var cornersFar = new Vector3D[frustum.FarCorners.Length];

            Vector3D.Transform(frustum.NearCorners, ref matrix, cornersNear);
            Vector3D.Transform(frustum.FarCorners, ref matrix, cornersFar);

            result = new Frustum(cornersNear, cornersFar);

            // Reading data.Value on both frustums forces their lazy data. An existing
            // triangulation is carried over by transforming its face vertices, so the result skips
            // Triangulate.
            var sourceData = frustum.data.Value;
            if (sourceData.NearFaceVertices != null && sourceData.FarFaceVertices != null)
            {
                var resultData = result.data.Value;

                resultData.NearFaceVertices = new Vector3D[sourceData.NearFaceVertices.Length];
                resultData.FarFaceVertices = new Vector3D[sourceData.FarFaceVertices.Length];
                Vector3D.Transform(sourceData.NearFaceVertices, ref matrix, resultData.NearFaceVertices);
                Vector3D.Transform(sourceData.FarFaceVertices, ref matrix, resultData.FarFaceVertices);

                var planes = new List<Plane3>();
                var planeAbsNormals = new List<Vector3D>();

                // Face vertex arrays hold one triangle per three entries; each triangle yields a
                // small prism whose three side planes are kept, and its two caps are dropped by
                // Skip(2).
                for (var i = 0; i < resultData.NearFaceVertices.Length; i += 3)
                {
                    var cn = new[] { resultData.NearFaceVertices[i], resultData.NearFaceVertices[i + 1], resultData.NearFaceVertices[i + 2] };
                    var cf = new[] { resultData.FarFaceVertices[i], resultData.FarFaceVertices[i + 1], resultData.FarFaceVertices[i + 2] };

                    Plane3[] p;
                    Vector3D[] pn;
                    AxisAlignedBox box;
                    Initialize(cn, cf, out p, out pn, out box);

                    planes.AddRange(p.Skip(2));
                    planeAbsNormals.AddRange(pn.Skip(2));
                }

                // The result keeps its own freshly computed caps in slots 0 and 1, followed by the
                // transformed triangle side planes.
                resultData.Planes = resultData.BoundaryPlanes.Take(2).Concat(planes).ToArray();
                resultData.PlaneAbsNormals = resultData.PlaneAbsNormals.Take(2).Concat(planeAbsNormals).ToArray();
            }
        }

        public ContainmentKind Contains(Vector3D point)
        {
            Contains(ref point, out ContainmentKind result);
            return result;
        }

        public ContainmentKind Contains(IPoint3 point)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            var p = new Vector3D(point.GetX(), point.GetY(), point.GetZ());
            this.Contains(ref p, out ContainmentKind result);
            return result;
        }

        public ContainmentKind Contains(AxisAlignedBox box)
        {
            Contains(ref box, out ContainmentKind result);
            return result;
        }

        /// <summary>
        /// Starts from Contains and can only weaken to Intersects or Disjoint as planes are tested;
        /// any plane with the box wholly behind it stops the test as Disjoint.
        /// </summary>
        public void Contains(ref AxisAlignedBox box, out ContainmentKind result)
        {
            var d = this.data.Value;
            var center = box.Center;
            var extend = box.Extend;
            var planes = this.Planes;
            var planeAbsNormals = this.PlaneAbsNormals;

            result = ContainmentKind.Contains;

            Contains(ref planes[0], ref planeAbsNormals[0], ref center, ref extend, ref result);
            if (result == ContainmentKind.Disjoint)
            {
                return;
            }

            Contains(ref planes[1], ref planeAbsNormals[1], ref center, ref extend, ref result);
            if (result == ContainmentKind.Disjoint)
            {
                return;
            }

            // Convex case: the box must pass every side plane, and a partial overlap with any
            // plane leaves the result at Intersects.
            if (d.IsConvex)
            {
                for (var i = 2; i < planes.Length; i++)
                {
                    Contains(ref planes[i], ref planeAbsNormals[i], ref center, ref extend, ref result);
                    if (result == ContainmentKind.Disjoint)
                    {
                        return;
                    }
                }
            }
            else
            {
                // Non-convex case: planes from index 2 form triples, one per triangle prism. The
                // first prism not disjoint from the box decides the result; if all are disjoint
                // the last result, Disjoint, is kept.
                for (var i = 2; i < planes.Length; i += 3)
                {
                    // Each prism is judged on its own, so the result is reset before its three
                    // planes are tested.
                    result = ContainmentKind.Contains;
                    for (var j = 0; j < 3; j++)
                    {
                        if (result == ContainmentKind.Disjoint)
                        {
                            break;
                        }

                        Contains(ref planes[i + j], ref planeAbsNormals[i + j], ref center, ref extend, ref result);
                    }
                    if (result != ContainmentKind.Disjoint)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A point counts as inside when its signed distance is non-negative for every plane
        /// involved, so points on a face count as contained.
        /// </summary>
        public void Contains(ref Vector3D point, out ContainmentKind result)
        {
            var d = this.data.Value;

            // The cheap bounding box check rejects far-away points before any plane distances are
            // computed.
            d.BoundingBox.Contains(ref point, out result);
            if (result == ContainmentKind.Disjoint)
            {
                return;
            }

            Plane3[] planes = this.Planes;
            double dist;

            planes[0].Distance(ref point, out dist);
            if (dist < 0d)
            {
                result = ContainmentKind.Disjoint;
                return;
            }

            planes[1].Distance(ref point, out dist);
            if (dist < 0d)
            {
                result = ContainmentKind.Disjoint;
                return;
            }

            result = ContainmentKind.Contains;

            // A convex frustum needs the point on the inner side of all side planes.
            if (d.IsConvex)
            {
                for (var i = 2; i < planes.Length; i++)
                {
                    planes[i].Distance(ref point, out dist);
                    if (dist < 0d)
                    {
                        result = ContainmentKind.Disjoint;
                        return;
                    }
                }
            }
            else
            {
                // For a non-convex frustum the point is inside if it lies in at least one triangle
                // prism, for example 2 + 3·3 = 11 planes for a pentagon split into three
                // triangles.
                for (var i = 2; i < planes.Length; i += 3)
                {
                    result = ContainmentKind.Contains;
                    for (var j = 0; j < 3 && result == ContainmentKind.Contains; j++)
                    {
                        planes[i + j].Distance(ref point, out dist);
                        if (dist < 0d)
                        {
                            result = ContainmentKind.Disjoint;
                        }
                    }
                    if (result == ContainmentKind.Contains)
                    {
                        break;
                    }
                }
            }
        }

        public override bool Equals(object obj)
        {
            var retVal = false;
            if (obj is Frustum frustum)
            {
                retVal = this.Equals(frustum);
            }
            return retVal;
        }

        public IEnumerable<Plane3> GetBoundaryPlanes()
        {
            return this.data.Value.BoundaryPlanes;
        }

        /// <summary>
        /// XOR combines the corner hashes regardless of order; rounding to a fixed number of
        /// decimals lets nearly equal corners hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            const int Seed = 0x11;
            const int Factor = 0x17;

            var result = Seed;
            for (var i = 0; i < this.nearCorners.Length; i++)
            {
                result ^= Factor * this.nearCorners[i].GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces);
            }

            for (var i = 0; i < this.farCorners.Length; i++)
            {
                result ^= Factor * this.farCorners[i].GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces);
            }

            return result;
        }

        public IEnumerable<Plane3> GetPlanes()
        {
            return this.Planes;
        }

        public double? Intersects(Ray3 ray)
        {
            Intersects(ref ray, out double? result);
            return result;
        }

        /// <summary>
        /// The result is the ray distance to where it enters the frustum, or, for a ray starting
        /// inside, to where it leaves; null when no entry is found.
        /// </summary>
        public void Intersects(ref Ray3 ray, out double? result)
        {
            var planes = this.Planes;
            var isInside = this.Contains(ray.Position);

            if (!Intersects(planes, ref ray, isInside, out double distanceIn, out Vector3D intersectionIn, out double distanceOut, out Vector3D intersectionOut))
            {
                result = null;
                return;
            }

            // The inside branch of the private Intersects sets distanceIn to NaN, so the exit
            // distance is used then.
            result = double.IsNaN(distanceIn) ? distanceOut : distanceIn;
        }

        /// <summary>
        /// Clips the segment to the frustum in place: start and end are rewritten to the part that
        /// lies inside, and the method returns false when no part does or the segment is shorter
        /// than 1e-12.
        /// </summary>
        public bool Intersects(ref Vector3D start, ref Vector3D end)
        {
            this.Contains(ref start, out ContainmentKind startContained);

            // start point is inside frustum
            if (startContained != ContainmentKind.Disjoint)
            {
                this.Contains(ref end, out ContainmentKind endContained);

                // both points are inside frustum
                if (endContained != ContainmentKind.Disjoint)
                {
                    return true;
                }

                // Start is inside and end is outside: cast a ray from start toward end and move
                // end to where the ray leaves.
                var direction = end - start;
                var length = direction.Length();

                if (length < 1e-12)
                {
                    return false;
                }

                direction.Normalize();

                var ray = new Ray3(start, direction);
                var planes = this.Planes;
                // Discarding exits beyond the segment length keeps the clipped end on the original
                // segment.
                if (!Intersects(planes, ref ray, ContainmentKind.Contains, out _, out _, out double distanceOut, out Vector3D intersectionOut) || distanceOut > length)
                {
                    return false;
                }

                end = intersectionOut;
            }
            else
            {
                // The ray runs from end back toward start, so distances below are measured from
                // end.
                var direction = start - end;
                var length = direction.Length();

                if (length < 1e-12)
                {
                    return false;
                }

                direction.Normalize();

                // Start is known to be outside here; the branch then depends on whether end is
                // inside.
                var ray = new Ray3(end, direction);

                this.Contains(ref end, out ContainmentKind endContained);

                var planes = this.Planes;

                // end point is inside frustum
                if (endContained != ContainmentKind.Disjoint)
                {
                    if (!Intersects(planes, ref ray, ContainmentKind.Contains, out _, out _, out double distanceOut, out Vector3D intersectionOut) || distanceOut > length)
                    {
                        return false;
                    }

                    start = intersectionOut;
                }

                // neither start point, not end point are inside frustum
                else
                {
                    // Both ends outside: the entry nearest end becomes the new end and the
                    // matching exit becomes the new start, provided the entry lies within the
                    // segment.
                    if (!Intersects(planes, ref ray, ContainmentKind.Disjoint, out double distanceIn, out Vector3D intersectionIn, out _, out Vector3D intersectionOut) || distanceIn > length)
                    {
                        return false;
                    }

                    end = intersectionIn;
                    start = intersectionOut;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the side planes with three per triangle of the near polygon and stores the
        /// triangle corners for later reuse by Transform. Cap planes and absolute normals at
        /// indices 0 and 1 are kept from the boundary data.
        /// </summary>
        public void Triangulate()
        {
            Triangulate(this.nearCorners, this.farCorners, out List<Vector3D> faceVertices1, out List<Vector3D> faceVertices2, out List<Plane3> planes2, out List<Vector3D> planeAbsNormals2);

            var data = this.data.Value;

            data.Planes = data.BoundaryPlanes.Take(2).Concat(planes2).ToArray();
            data.PlaneAbsNormals = data.PlaneAbsNormals.Take(2).Concat(planeAbsNormals2).ToArray();

            data.NearFaceVertices = faceVertices1.ToArray();
            data.FarFaceVertices = faceVertices2.ToArray();
        }

        /// <summary>
        /// Every non-null vertex of the shape must be strictly contained; vertices without a Z
        /// value are tested at defaultZ. A shape with no vertices yields Contains, since All holds
        /// on an empty sequence.
        /// </summary>
        internal ContainmentKind Contains(IShape shape, double defaultZ)
        {
            if (shape == null)
            {
                throw new ArgumentNullException(nameof(shape));
            }

            var aggregateVertices = (shape as IContainsVertices)?.GetVertices() ?? shape.GetConstructionVertices();

            return aggregateVertices.WhereNotNull().All(v => (double.IsNaN(v.GetZ()) ? this.Contains(new Vector3D(v.GetX(), v.GetY(), defaultZ)) : this.Contains(v)) == ContainmentKind.Contains) ? ContainmentKind.Contains : ContainmentKind.Disjoint;
        }

        /// <summary>
        /// Box-versus-plane test on the center and half-size: r is the box's reach along the
        /// normal. Example: normal (0,0,1), D 0, center (0,0,-5), extend (1,1,1) gives d -5, r 1,
        /// d+r -4 below 0, so Disjoint; with center (0,0,0.5), d-r is -0.5, so Intersects.
        /// </summary>
        private static void Contains(ref Plane3 plane, ref Vector3D planeAbsNormal, ref Vector3D center, ref Vector3D extend, ref ContainmentKind result)
        {
            var d = center.X * plane.Normal.X + center.Y * plane.Normal.Y + center.Z * plane.Normal.Z;
            var r = extend.X * planeAbsNormal.X + extend.Y * planeAbsNormal.Y + extend.Z * planeAbsNormal.Z;

            var dist1 = d + r;
            var dist2 = d - r;

            // Only ever weakens the result; a box fully on the inner side leaves the incoming
            // value unchanged.
            if (dist1 < -plane.D)
            {
                result = ContainmentKind.Disjoint;
            }
            else if (dist2 < -plane.D)
            {
                result = ContainmentKind.Intersects;
            }
        }

        /// <summary>
        /// Builds n+2 normalized planes for n corner pairs: two caps then one side per edge, plus
        /// their absolute normals and a box around all corners. A quad gives 6 planes.
        /// </summary>
        private static void Initialize(Vector3D[] nearCorners, Vector3D[] farCorners, out Plane3[] planes, out Vector3D[] planeAbsNormals, out AxisAlignedBox boundingBox)
        {
            // ensure ccw orientation
            planes = new Plane3[nearCorners.Length + 2];
            // The far cap takes its points in reversed order compared with the near cap, so the
            // two cap normals face opposite ways.
            planes[0] = new Plane3(nearCorners[0], nearCorners[1], nearCorners[nearCorners.Length - 1]);
            planes[1] = new Plane3(farCorners[0], farCorners[farCorners.Length - 1], farCorners[1]);

            boundingBox = AxisAlignedBox.UndefinedBox;
            for (var i = 0; i < nearCorners.Length; i++)
            {
                // Side plane i passes through near corners i+1 and i and far corner i; the modulo
                // makes the last side wrap from the last corner back to corner 0.
                planes[i + 2] = new Plane3(nearCorners[(i + 1) % nearCorners.Length], nearCorners[i], farCorners[i]);

                boundingBox.Merge(ref nearCorners[i]);
                boundingBox.Merge(ref farCorners[i]);
            }

            // Absolute normals are taken after normalizing so the box test's reach r is measured
            // in the same units as the plane distance.
            planeAbsNormals = new Vector3D[planes.Length];
            for (var i = 0; i < planes.Length; i++)
            {
                planes[i].Normalize();
                planeAbsNormals[i] = new Vector3D(System.Math.Abs(planes[i].Normal.X), System.Math.Abs(planes[i].Normal.Y), System.Math.Abs(planes[i].Normal.Z));
            }
        }

        /// <summary>
        /// Splits the near polygon into triangles and builds a small prism for each, using the same
        /// vertex indexes into the far corners so each near triangle stays paired with its far
        /// triangle.
        /// </summary>
        private static void Triangulate(Vector3D[] nearCorners, Vector3D[] farCorners, out List<Vector3D> nearFaceVertices, out List<Vector3D> farFaceVertices, out List<Plane3> planes, out List<Vector3D> planeAbsNormals)
        {
            // Point indexes reported by the triangulator map back into the corner arrays, which is
            // what ties near and far triangles together.
            var polygon = new TriangulationPolygon(nearCorners.Select(p => new Point3(p, DimensionKind.XYZ)));
            Triangulator.Triangulate(polygon);

            // Reference normal from corners 0, 1 and the last corner, matching the winding used
            // for the near cap in Initialize.
            var normalPlaneFirst = Vector3D.Cross(nearCorners[1] - nearCorners[0], nearCorners[nearCorners.Length - 1] - nearCorners[0]);
            Vector3D.Normalize(ref normalPlaneFirst, out normalPlaneFirst);

            nearFaceVertices = new List<Vector3D>();
            farFaceVertices = new List<Vector3D>();
            planes = new List<Plane3>();
            planeAbsNormals = new List<Vector3D>();

            foreach (var triangle in polygon.Triangles)
            {
                var p0 = triangle.Points[0];
                var p1 = triangle.Points[1];
                var p2 = triangle.Points[2];

                // Corners are taken in the order p1, p0, p2; the check below swaps them if that
                // gives the opposite facing from the reference normal.
                var nearCornersLocal = new Vector3D[] { nearCorners[p1.Index], nearCorners[p0.Index], nearCorners[p2.Index] };
                var farCornersLocal = new Vector3D[] { farCorners[p1.Index], farCorners[p0.Index], farCorners[p2.Index] };

                var normalPlane = Vector3D.Cross(nearCornersLocal[1] - nearCornersLocal[0], nearCornersLocal[2] - nearCornersLocal[0]);
                Vector3D.Normalize(ref normalPlane, out normalPlane);

                var dot = 0d;
                Vector3D.Dot(ref normalPlaneFirst, ref normalPlane, out dot);
                // A negative dot product means this triangle winds against the whole polygon;
                // swapping its first two corners on both rings flips it so its side planes face
                // the same way as the others.
                if (dot < 0)
                {
                    var tmp = nearCornersLocal[0];
                    nearCornersLocal[0] = nearCornersLocal[1];
                    nearCornersLocal[1] = tmp;

                    tmp = farCornersLocal[0];
                    farCornersLocal[0] = farCornersLocal[1];
                    farCornersLocal[1] = tmp;
                }

                Plane3[] p;
                Vector3D[] pn;
                AxisAlignedBox box;
                Initialize(nearCornersLocal, farCornersLocal, out p, out pn, out box);

                nearFaceVertices.AddRange(nearCornersLocal);
                farFaceVertices.AddRange(farCornersLocal);
                // Only the three side planes per triangle are kept; the shared caps stay in slots
                // 0 and 1 of the final plane array.
                planes.AddRange(p.Skip(2));
                planeAbsNormals.AddRange(pn.Skip(2));
            }
        }

        /// <summary>
        /// Defers all plane math until a property first needs it; the closure reads the corner
        /// fields, which are set before this runs.
        /// </summary>
        private void Initialize()
        {
            this.data = new Lazy<FrustumData>(() =>
            {
                var d = new FrustumData
                {
                    IsConvex = Vector2D.IsConvex(this.nearCorners.Select(c => new Vector2D(c.X, c.Y)))
                };

                // The out arguments write straight into the FrustumData fields being built.
                Initialize(this.nearCorners, this.farCorners, out d.BoundaryPlanes, out d.PlaneAbsNormals, out d.BoundingBox);

                // A convex frustum needs no triangulation, so its boundary planes serve as the
                // query planes; otherwise Planes stays null until Triangulate fills it.
                if (d.IsConvex)
                {
                    d.Planes = d.BoundaryPlanes;
                }

                return d;
            });
        }

        /// <summary>
        /// Computes entry and exit distances of the ray against the given planes, with the behavior
        /// chosen by whether the ray starts inside.
        /// </summary>
        private bool Intersects(Plane3[] frustumPlanes, ref Ray3 ray, ContainmentKind rayPosition, out double distanceIn, out Vector3D intersectionIn, out double distanceOut, out Vector3D intersectionOut)
        {
            var p = ray.Position;
            var d = ray.Direction;

            if (rayPosition != ContainmentKind.Disjoint)
            {
                // Starting inside, the exit is the nearest plane hit; if no plane is hit,
                // distanceOut stays at double.MaxValue.
                distanceOut = double.MaxValue;

                for (var i = 0; i < frustumPlanes.Length; i++)
                {
                    if (ray.Intersects(ref frustumPlanes[i], out double dist) && dist < distanceOut)
                    {
                        distanceOut = dist;
                    }
                }

                intersectionOut = p + d * distanceOut;
                distanceIn = double.NaN;
                intersectionIn = Vector3D.NaN;
            }
            else
            {
                // collect plane intersections
                var distList = new List<double>();
                for (var i = 0; i < frustumPlanes.Length; i++)
                {
                    if (ray.Intersects(ref frustumPlanes[i], out double dist))
                    {
                        distList.Add(dist);
                    }
                }

                // Sorted hit distances split the ray into spans, and a span lies inside the
                // frustum when its midpoint does. Example: hits at 2, 5 and 9 with the midpoint at
                // 3.5 inside give entry 2 and exit 5.
                distList.Sort();

                // compute other intersections
                if (distList.Count > 1)
                {
                    distanceIn = distList[0];
                    intersectionIn = p + d * distanceIn;
                    for (var i = 1; i < distList.Count; i++)
                    {
                        distanceOut = distList[i];
                        intersectionOut = p + d * distanceOut;
                        var intersectionMid = (intersectionIn + intersectionOut) / 2;

                        if (this.Contains(intersectionMid) != ContainmentKind.Disjoint)
                        {
                            return true;
                        }

                        distanceIn = distanceOut;
                        intersectionIn = intersectionOut;
                    }
                }

                // Fewer than two hits, or no span found inside, means the ray misses.
                distanceIn = distanceOut = double.NaN;
                intersectionIn = intersectionOut = Vector3D.NaN;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Holds the data derived from the corners. BoundaryPlanes has two caps plus one plane per
        /// edge, Planes is null until set, and PlaneAbsNormals lines up index for index with
        /// whichever plane array is current.
        /// </summary>
        private sealed class FrustumData
        {
            internal Plane3[] BoundaryPlanes;
            internal AxisAlignedBox BoundingBox;
            internal Vector3D[] FarFaceVertices;
            internal bool IsConvex;
            internal Vector3D[] NearFaceVertices;
            internal Vector3D[] PlaneAbsNormals;
            internal Plane3[] Planes;
        }
    }
}
