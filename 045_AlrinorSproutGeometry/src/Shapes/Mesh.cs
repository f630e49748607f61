/*
 * Abstract base for meshes that keeps the face kind, a normals flag, the normal calculation
 * method, a tolerance and a factory for vertex index lookups. Its static helpers turn indexed
 * faces into normals, boundary edges and wireframes, and triangulate planar contours into index
 * triangles. The protected helpers route vertex lookups through a Point3KdTree when the dictionary
 * is one, and through plain dictionary calls otherwise. Initialize runs from the constructor and
 * again after deserialization, because tolerance and the lookup factory are not serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Geometry.Tessellator;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    public abstract class Mesh : Shape, IMesh
    {
        public abstract int FaceCount { get; }
        public abstract int VertexCount { get; }

        public const int VertexCountLimitForNormalCalculationMethodAutomatic = 10000;

        /// <summary>
        /// Serialized under short member names; changing a Name breaks reading data that was stored
        /// earlier.
        /// </summary>
        [DataMember(Name = "fk")]
        private FaceKind faceKind;
        [DataMember(Name = "hn")]
        private bool hasNormals;
        /// <summary>
        /// Not serialized; Initialize rebuilds it, by default as a kd tree built with the tolerance
        /// it is given.
        /// </summary>
        [NonSerialized]
        private Func<double, IDictionary<IPoint3, int>> indexLookupProvider;
        /// <summary>
        /// Undefined here makes GetNormalCalculationMethod infer the method from the number of
        /// normals.
        /// </summary>
        [DataMember(Name = "ncm")]
        private MeshNormalCalculationMethod normalCalculationMethod;

        /// <summary>
        /// Not serialized; Initialize resets it to 1e-6 on construction and after deserialization.
        /// </summary>
        [NonSerialized]
        private double tolerance;

        protected Mesh(DimensionKind dimension) : base(dimension)
        {
            // Runs before the body of any derived constructor, so subclasses start with the
            // default tolerance and lookup factory.
            this.Initialize();
        }

        /// <summary>
        /// Recomputed from GetTriangles on every access, returning a new list of edges that belong
        /// to one triangle only.
        /// </summary>
        public IList<LineSegment> ConvexHull => GetConvexHullLineSegments().ToList();

        public IList<IPoint3> ConvexHullVertices => GetConvexHullVertices().ToList();

        public FaceKind FaceKind
        {
            get { return faceKind; }
            set { faceKind = value; }
        }

        public bool HasNormals
        {
            get { return hasNormals; }
            protected set { hasNormals = value; }
        }

        public Func<double, IDictionary<IPoint3, int>> IndexLookupProvider
        {
            get { return indexLookupProvider; }
            set { indexLookupProvider = value; }
        }

        public MeshNormalCalculationMethod NormalCalculationMethod
        {
            get { return normalCalculationMethod; }
            protected set { normalCalculationMethod = value; }
        }

        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        /// <summary>
        /// Gives one normal per vertex, in vertex order: each face's unit normal is added to its
        /// three corners, then each sum is scaled to unit length. Example: a corner shared by faces
        /// with normals (0,0,1) and (1,0,0) sums to (1,0,1) and ends as about (0.707,0,0.707).
        /// Returns false with null normals when faces or vertices is null or vertices is empty.
        /// </summary>
        public static bool CalculateAveragedNormals(IEnumerable<IndexedTriangle> faces, IList<IPoint3> vertices, out List<Math.Vector3D> normals)
        {
            if ((faces != null) && (vertices != null) && (vertices.Count > 0))
            {
                normals = new List<Math.Vector3D>(new Math.Vector3D[vertices.Count]);

                foreach (var face in faces)
                {
                    var normal = Triangle.FromIndexedTriangle(face, vertices).Normal;

                    // best case: vertices are valid and completely unique, e.g. they do not reside on the same line
                    // handle it like any ordinary triangle and add the normalized normal to the normals array
                    // each normal is calculated from three points thus reducing error in the normal calculation
                    if (normal.LengthSquared() > double.Epsilon)
                    {
                        // Normalizing before adding gives every face the same weight, whatever its
                        // area.
                        normal.Normalize();
                        normals[face.A] += normal;
                        normals[face.B] += normal;
                        normals[face.C] += normal;
                    }
                }

                // This runs over every vertex index, including vertices that no face touches and
                // whose entry is still the zero vector.
                for (int i = 0; i < vertices.Count; i++)
                {
                    // normalize normals once
                    var averaged = normals[i];
                    averaged.Normalize();
                    normals[i] = averaged;
                }

                return true;
            }

            normals = null;

            return false;
        }

        /// <summary>
        /// Collects the edges that occur in exactly one face and joins them into a polyline.
        /// Example: two triangles sharing one edge give six segments; the shared edge appears twice
        /// and drops out, leaving four.
        /// </summary>
        public static Polyline CalculateConvexHull(IContainsIndexedFaces mesh)
        {
            if (mesh == null)
            {
                throw new ArgumentNullException(nameof(mesh));
            }

            // The symmetric comparer treats (a,b) and (b,a) as one edge, so a shared edge is
            // matched whichever way each face runs.
            var comparer = new IndexedLineSegment.SymmetricComparer();

            var points = mesh.GetVertices().ToList();

            var linesegments = mesh.GetFaces()
                .SelectMany(f => f.GetWireframe())
                .GroupBy(ls => ls, comparer)
                .Where(g => g.Count() == 1)
                .Select(g => g.Key);
            return IndexedLineSegment.Join(linesegments, points);
        }

        /// <summary>
        /// Gives one normal per face, in face order, so the list length equals faces.Count.
        /// EstablishNormalCalculationMethod relies on that count. Unlike the averaged version,
        /// degenerate faces are not skipped. Returns false with null normals under the same input
        /// checks.
        /// </summary>
        public static bool CalculateEdgedNormals(IList<IndexedTriangle> faces, IList<IPoint3> vertices, out List<Math.Vector3D> normals)
        {
            if ((faces != null) && (vertices != null) && (vertices.Count > 0))
            {
                normals = new List<Math.Vector3D>(faces.Count);

                foreach (var face in faces)
                {
                    var normal = Triangle.FromIndexedTriangle(face, vertices).Normal;

                    normal.Normalize();
                    normals.Add(normal);
                }

                return true;
            }

            normals = null;

            return false;
        }

        /// <summary>
        /// Create an ordered list of indexed line segments for a mesh.
        /// </summary>
        public static IEnumerable<IndexedLineSegment> GetWireframe(IEnumerable<IndexedTriangle> faces)
        {
            // A null face sequence gives an empty result. Edges shared by faces are emitted once,
            // whichever way each face runs them.
            return faces?.SelectMany(f => f.GetWireframe()).Distinct(new IndexedLineSegment.SymmetricComparer()) ?? Enumerable.Empty<IndexedLineSegment>();
        }

        /// <summary>
        /// Create an ordered list of indexed line segments for a mesh.
        /// </summary>
        public static IEnumerable<IndexedLineSegment> GetWireframe(IEnumerable<IndexedQuad> faces)
        {
            return faces?.SelectMany(f => f.GetWireframe()).Distinct(new IndexedLineSegment.SymmetricComparer()) ?? Enumerable.Empty<IndexedLineSegment>();
        }

        /// <summary>
        /// This is an iterator, so the null checks and all other work run only once enumeration
        /// starts. The contours hold indexes into vertices. The first contour after sorting is the
        /// outer one and any others are holes. Returned triangles use the original vertex indexes.
        /// </summary>
        public static IEnumerable<IndexedTriangle> Tessellate(List<IPoint3> vertices, List<List<int>> contours, Math.Vector3D? normal, IDictionary<IPoint3, int> indexLookup)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException(nameof(vertices));
            }

            if (contours == null)
            {
                throw new ArgumentNullException(nameof(contours));
            }

            // first, let's see if we can determine the plane normal so we can rotate the vertices
            // to the Z axis
            var plane = new Plane3();

            // Without a given normal, the plane is fitted to the vertices near the contours. If no
            // plane can be fitted, the sequence is empty.
            if (normal.HasValue)
            {
                // use provided normal
                plane = new Plane3(normal.Value, 0d);
            }
            else
            {
                // try to determine the normal. We use a Kd Tree to reduce the number of vertices we have to search for.
                var tree = indexLookup as Point3KdTree<int>;

                // A kd-tree lookup that is passed in is reused, so its values must be indexes into
                // vertices. Otherwise a tree keyed by each vertex with its list position is built.
                if (tree == null)
                {
                    tree = new Point3KdTree<int>(1e-6);
                    tree.AddRange(vertices.Select((v, i) => new KeyValuePair<IPoint3, int>(v, i)));
                }

                var indexes = new HashSet<int>();

                foreach (var contour in contours)
                {
                    foreach (var c in contour)
                    {
                        // Up to 32 nearest neighbours of every contour vertex are pooled. The
                        // HashSet keeps each index once for the fit.
                        var neighbours = tree.GetNearestNeighbours(vertices[c], 32);

                        for (var i = 0; i < neighbours.Length; i++)
                        {
                            indexes.Add(neighbours[i].Value);
                        }
                    }
                }

                // determine plane normal
                if (!Plane3.TryCalculateBestFitPlane(indexes.Select(i => vertices[i]).ToList(), out plane))
                {
                    yield break;
                }
            }

            plane.Normal.Normalize();

            var projectedVertices = new Dictionary<int, Point3>();

            // With several contours, the selector projects each vertex as a side effect while it
            // measures areas. The largest projected area is then ordered first as the outer
            // boundary. A single contour is projected directly. An empty contour list fails at
            // contours[0].
            if (contours.Count > 1)
            {
                // if there are multiple contours choose first to be largest
                contours = contours
                    .OrderByDescending(c => new Polygon(from i in c select projectedVertices[i] = new Point3(plane.Project(vertices[i]), DimensionKind.XYZ), DimensionKind.XYZ).GetArea())
                    .ToList();
            }
            else
            {
                // for single contours we don't need to calculate the area
                foreach (var i in contours[0])
                {
                    projectedVertices[i] = new Point3(plane.Project(vertices[i]), DimensionKind.XYZ);
                }
            }

            // 10 degrees in radians
            if (Math.Vector3D.AbsAngleBetween(plane.Normal, Math.Vector3D.UnitZ) > 0.17453292519943295)
            {
                // tessellation only works properly on XY plane data, so let's transform if necessary
                var rotationaxis = Math.Vector3D.Cross(plane.Normal, Math.Vector3D.UnitZ);
                // The projected points are rotated about the cross product of the plane normal and
                // Z. The angle used is the angle between the two vectors. Planes within 10 degrees
                // of Z are left unrotated.
                var angle = Math.Vector3D.AngleBetween(plane.Normal, Math.Vector3D.UnitZ, rotationaxis);
                var transform = Math.Matrix4D.CreateFromAxisAngle(rotationaxis, angle);

                foreach (var ip in projectedVertices)
                {
                    // The points are changed in place through the dictionary values. The contour
                    // vertices built below therefore see the rotated coordinates.
                    var rv = Math.Vector3D.Transform(Point3.ToVector3(ip.Value), transform);
                    ip.Value.X = rv.X;
                    ip.Value.Y = rv.Y;
                    ip.Value.Z = rv.Z;
                }
            }

            // perform tessellation on contours of vertices
            var tess = new Tess();
            tess.Normal = Vec3.Create(Math.Vector3D.UnitZ);

            for (var c = 0; c < contours.Count; c++)
            {
                // open contours
                var open = contours[c].GetRange(0, contours[c].Count - 1);
                // The last index of each contour is dropped. A closed ring such as [0,1,2,0] is
                // added as vertices 0,1,2. Data carries each original index through tessellation.
                var contour = open.Select(i => new ContourVertex() { Position = Vec3.Create(projectedVertices[i]), Data = i }).ToArray();
                // The outer contour is counter-clockwise and holes are clockwise. With the
                // even-odd rule, the hole areas stay empty.
                tess.AddContour(contour, c == 0 ? ContourOrientation.CounterClockwise : ContourOrientation.Clockwise);
            }

            // A polygon size of 3 makes every element a triangle of three entries in Elements.
            tess.Tessellate(WindingRule.EvenOdd, ElementType.Polygons, 3);

            // e advances three times per pass, once for each corner of a triangle.
            for (var e = 0; e < tess.ElementCount * 3;)
            {
                var v0 = tess.Vertices[tess.Elements[e++]];
                var v1 = tess.Vertices[tess.Elements[e++]];
                var v2 = tess.Vertices[tess.Elements[e++]];

                if (v0.Data == null || v1.Data == null || v2.Data == null)
                {
                    // should never happen
                    continue;
                }

                // A triangle is dropped when any of its vertices has no original index in Data.
                yield return new IndexedTriangle((int)v0.Data, (int)v1.Data, (int)v2.Data);
            }
        }

        public override bool Equals(IShape other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var mesh = other as Mesh;
            // Meshes are equal when they are the same object, or when both are Mesh with equal
            // face count and face kind and the base comparison also holds.
            return mesh != null && FaceCount == mesh.FaceCount && FaceKind == mesh.FaceKind && base.Equals(other);
        }

        /// <summary>
        /// Infers the method from the number of normals. The vertex count is checked first, so a
        /// mesh with as many faces as vertices (for example 4 and 4) is reported as Averaged.
        /// </summary>
        public MeshNormalCalculationMethod EstablishNormalCalculationMethod()
        {
            var normals = GetNormals();

            if (normals == null)
            {
                return MeshNormalCalculationMethod.Undefined;
            }

            if (normals.Count == VertexCount)
            {
                return MeshNormalCalculationMethod.Averaged;
            }

            if (normals.Count == FaceCount)
            {
                return MeshNormalCalculationMethod.Edged;
            }

            return MeshNormalCalculationMethod.Undefined;
        }

        public int GetFaceCount()
        {
            return FaceCount;
        }

        public FaceKind GetFaceKind()
        {
            return faceKind;
        }

        public bool GetHasNormals()
        {
            // The flag alone is not enough: a mesh with no vertices reports no normals.
            return hasNormals && (VertexCount > 0);
        }

        public MeshNormalCalculationMethod GetNormalCalculationMethod()
        {
            // A stored method other than Undefined wins. Otherwise it is inferred from the current
            // normals.
            return NormalCalculationMethod == MeshNormalCalculationMethod.Undefined
                ? EstablishNormalCalculationMethod()
                : NormalCalculationMethod;
        }

        public int GetVertexCount()
        {
            return VertexCount;
        }

        public abstract void CalculateNormals(MeshNormalCalculationMethod method);

        public abstract double GetArea();

        public abstract double GetArea(DimensionKind dimensionKind);

        public abstract IEnumerable<IBoundary> GetBoundaries();

        public abstract bool GetHasColoredFaces();

        public abstract IEnumerable<LineSegment> GetLineSegments();

        public abstract MeshKind GetMeshKind();

        public abstract IEnumerable<IndexedTriangle> GetNormalFaces();

        public abstract IList<Math.Vector3D> GetNormals();

        public abstract double GetPerimeter();

        public abstract double GetPerimeter(DimensionKind dimensionKind);

        public abstract IEnumerable<Triangle> GetTriangles();

        public abstract IEnumerable<IPoint3> GetVertices();

        /// <summary>
        /// Vertices get indexes that follow on from the current entry count.
        /// </summary>
        protected static void AddRange(IDictionary<IPoint3, int> indexLookup, IEnumerable<IPoint3> vertices)
        {
            var current = indexLookup.Count;

            var tree = indexLookup as Point3KdTree<int>;

            if (tree != null)
            {
                // In the tree path, every vertex gets the next index by its position, with no
                // skipping.
                tree.AddRange(vertices.Select((v, i) => new KeyValuePair<IPoint3, int>(v, current + i)));
                return;
            }

            foreach (var v in vertices)
            {
                // Here the index advances only when TryAdd returns true. Example: with 3 entries,
                // [p, q, p] gives p=3 and q=4, and the second p takes no index.
                if (indexLookup.TryAdd(v, current))
                {
                    current++;
                }
            }
        }

        protected static int GetOrAdd(IDictionary<IPoint3, int> indexLookup, IPoint3 vertex, Func<IPoint3, int> provider)
        {
            var tree = indexLookup as Point3KdTree<int>;

            if (tree != null)
            {
                // The tree's key argument is ignored and the provider is called with the vertex
                // that was passed in.
                return tree.GetOrAdd(vertex, a => provider(vertex));
            }

            return indexLookup.GetOrAdd(vertex, provider);
        }

        protected static bool TryAdd(IDictionary<IPoint3, int> indexLookup, IPoint3 vertex, int index)
        {
            var tree = indexLookup as Point3KdTree<int>;

            if (tree != null)
            {
                return tree.Add(vertex, index);
            }

            return indexLookup.TryAdd(vertex, index);
        }

        /// <summary>
        /// An edge is kept when it occurs in only one triangle. Edges are matched with
        /// LineSegmentComparer.
        /// </summary>
        protected virtual IEnumerable<LineSegment> GetConvexHullLineSegments()
        {
            var tmp = new List<LineSegment>();

            foreach (var triangle in GetTriangles())
            {
                tmp.AddRange(triangle.GetLineSegments());
            }

            return tmp
                .GroupBy(lineSegment => lineSegment, LineSegmentComparer.Instance)
                .Where(g => g.Count() == 1)
                .Select(g => g.Key)
                .ToList();
        }

        protected virtual IEnumerable<IPoint3> GetConvexHullVertices()
        {
            var tmp = new List<LineSegment>();

            foreach (var triangle in GetTriangles())
            {
                tmp.AddRange(triangle.GetLineSegments());
            }

            // The endpoints of edges that occur once are collected, and repeated points are
            // removed with IdentityComparer.
            return tmp
                .GroupBy(lineSegment => lineSegment, LineSegmentComparer.Instance)
                .Where(g => g.Count() == 1)
                .SelectMany(g => new[] { g.Key.Start, g.Key.End })
                .Distinct(Utility.Comparer.IdentityComparer<IPoint3>.Instance)
                .ToList();
        }

        /// <summary>
        /// The default parameter lets the constructor call this without a context. [OnDeserialized]
        /// runs it again after a deserialized object is built.
        /// </summary>
        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            this.tolerance = 1e-6;
            this.indexLookupProvider = t => new Point3KdTree<int>(t);
        }
    }
}
