/*
 * Holds a mesh of quads as a shared vertex list plus index-based faces, and can split a set of
 * loose quads into groups that share vertices. Quads added as geometry are turned into IndexedQuad
 * faces through InsertVertex, which looks each corner up in a point-to-index dictionary. That
 * dictionary is built lazily by SyncLookup from IndexLookupProvider and Tolerance, and seeded with
 * the vertices already present. The faces, vertices, colour flag and mesh kind are kept in step by
 * the Add overloads. Area, perimeter, boundary and wireframe queries are read back from these two
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Contracts;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// Faces store indices into the vertex list, so the list order is part of the data. Removing or
    /// reordering vertices would make every face point at the wrong corners.
    /// </summary>
    [Serializable]
    public class QuadMesh : Mesh, IContainsIndexedFaces, IContainsVertices, IContainsIndexedWireframe, IContainsQuads
    {
        #region Constructors and Destructors

        /// <summary>
        /// Creates an empty mesh; the index lookup is not created until a method that needs it
        /// calls SyncLookup.
        /// </summary>
        public QuadMesh(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.faces = new List<IndexedQuad>();
            this.vertices = new List<IPoint3>();
        }

        /// <summary>
        /// Builds the lookup before the loop because InsertVertex throws InvalidOperationException
        /// while the lookup is null. Null quads are skipped, degenerated ones are dropped, and a
        /// null sequence throws.
        /// </summary>
        public QuadMesh(IEnumerable<Quad> faces, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.faces = new List<IndexedQuad>();
            this.vertices = new List<IPoint3>();

            if (faces == null)
            {
                throw new ArgumentNullException(Resources.MeshQuads);
            }

            this.SyncLookup();

            foreach (var quad in faces.WhereNotNull())
            {
                bool isColored;
                // Each corner is resolved through InsertVertex, so a corner matching an existing
                // vertex reuses that vertex's index instead of adding a new one.
                var indexedQuad = IndexedQuad.FromQuad(quad, InsertVertex, out isColored);
                if (!indexedQuad.IsDegenerated)
                {
                    this.UpdateMeshKind(indexedQuad);
                    this.faces.Add(indexedQuad);
                    this.hasColoredFaces |= isColored;
                }
            }
        }

        #endregion Constructors and Destructors

        #region Public Properties

        /// <summary>
        /// Values of zero or less are ignored. A positive value below the current count makes
        /// List&lt;T&gt; throw ArgumentOutOfRangeException.
        /// </summary>
        public int FaceCapacity
        {
            get
            {
                return this.faces.Capacity;
            }

            set
            {
                if (value > 0)
                {
                    this.faces.Capacity = value;
                }
            }
        }

        public override int FaceCount
        {
            get
            {
                return this.faces.Count;
            }
        }

        /// <summary>
        /// Returns the live list; faces added through it skip the degeneracy check, the mesh-kind
        /// update and the colour flag.
        /// </summary>
        public IList<IndexedQuad> Faces
        {
            get
            {
                return this.faces;
            }
        }

        /// <summary>
        /// The setter overwrites the flag that the Add methods only ever raise, so setting it to
        /// false can hide coloured vertices or faces.
        /// </summary>
        public bool HasColoredFaces
        {
            get
            {
                return this.hasColoredFaces;
            }

            set
            {
                this.hasColoredFaces = value;
            }
        }

        public int VertexCapacity
        {
            get
            {
                return this.vertices.Capacity;
            }

            set
            {
                if (value > 0)
                {
                    this.vertices.Capacity = value;
                }
            }
        }

        public override int VertexCount
        {
            get
            {
                return this.vertices.Count;
            }
        }

        /// <summary>
        /// Returns the live list; vertices added through it are not entered into an existing index
        /// lookup, so Contains and GetVertexIndex will not find them.
        /// </summary>
        public IList<IPoint3> Vertices
        {
            get
            {
                return this.vertices;
            }
        }

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Splits the quads into meshes whose quads are connected through shared vertices. A null
        /// sequence throws, null quads are skipped, and an empty sequence returns an empty list.
        /// Example: A and B are disjoint and C touches both. A starts mesh 1, B fails to join it
        /// and starts mesh 2, and C joins mesh 2. The merge pass then finds that C touches mesh 1
        /// and folds mesh 2 into mesh 1.
        /// </summary>
        public static IReadOnlyList<QuadMesh> CreateFromQuads(IEnumerable<Quad> quads)
        {
            if (quads == null)
            {
                throw new ArgumentNullException(Resources.MeshQuads);
            }

            var quadMesh = new QuadMesh(DimensionKind.XYZ);
            var quadMeshes = new List<QuadMesh>();

            foreach (var quad in quads.WhereNotNull())
            {
                // The mesh that took the previous quad is tried first, so runs of neighbouring
                // quads avoid scanning the whole list.
                if (!TryAddQuad(quadMesh, quad))
                {
                    // Clearing quadMesh before the Where runs means the filter compares against
                    // null, so every mesh in the list is tried.
                    quadMesh = null;
                    foreach (var meshMesh in quadMeshes.Where(m => m != quadMesh))
                    {
                        if (TryAddQuad(meshMesh, quad))
                        {
                            quadMesh = meshMesh;

                            break;
                        }
                    }

                    // No existing mesh shares a vertex, so the quad starts a new mesh; an empty
                    // mesh always accepts it.
                    if (quadMesh == null)
                    {
                        quadMesh = new QuadMesh();
                        quadMeshes.Add(quadMesh);

                        TryAddQuad(quadMesh, quad);
                    }
                }
                else
                {
                    // The first mesh is only added to the result once it has taken a quad, so
                    // empty input gives no empty mesh.
                    if (quadMeshes.Count == 0)
                    {
                        quadMeshes.Add(quadMesh);
                    }
                }
            }

            // A quad can link two meshes that were built before it arrived, so this pass merges
            // any pair where a quad of the later mesh joins the earlier one.
            for (var i = 0; i < quadMeshes.Count; i++)
            {
                quadMesh = quadMeshes[i];
                for (var j = i + 1; j < quadMeshes.Count; j++)
                {
                    if (quadMeshes[j].GetQuads().Any(quadMesh.Joins))
                    {
                        foreach (var quad in quadMeshes[j].GetQuads())
                        {
                            quadMesh.Add(quad);
                        }

                        quadMeshes.RemoveAt(j);

                        // Setting i to -1 restarts the scan from the first mesh after the loop
                        // increment, because the grown mesh may now join meshes already checked.
                        i = -1;

                        break;
                    }
                }
            }

            return quadMeshes;
        }

        /// <summary>
        /// A null mesh throws. Without a lookup, the other mesh's vertices and faces are appended
        /// with an index offset instead of being matched one quad at a time.
        /// </summary>
        public void Add(QuadMesh mesh)
        {
            if (mesh == null)
            {
                throw new ArgumentNullException(Resources.MeshQuads);
            }

            // With a de-duplication lookup, shared vertices are matched to existing ones, so the
            // quads are inserted one by one to resolve their indices.
            if (this.indexLookup != null)
            {
                foreach (var quad in mesh.GetQuads())
                {
                    this.Add(quad);
                }

                return;
            }

            // Passing 0 makes the offset equal to this mesh's vertex count before the append.
            this.Add(mesh.GetVertices(), mesh.faces, 0);
        }

        /// <summary>
        /// Null throws; degenerated quads are silently dropped after their corners have already
        /// been resolved into the vertex list.
        /// </summary>
        public void Add(Quad face)
        {
            if (face == null)
            {
                throw new ArgumentNullException(Resources.Face);
            }

            this.SyncLookup();

            bool isColored;
            var indexedQuad = IndexedQuad.FromQuad(face, this.InsertVertex, out isColored);
            if (!indexedQuad.IsDegenerated)
            {
                this.UpdateMeshKind(indexedQuad);
                this.faces.Add(indexedQuad);
                this.hasColoredFaces |= isColored;
            }
        }

        /// <summary>
        /// Uses the caller's dictionary instead of this mesh's own lookup and does not call
        /// SyncLookup. A null dictionary makes InsertVertex throw InvalidOperationException.
        /// </summary>
        public void Add(Quad face, IDictionary<IPoint3, int> indexLookup)
        {
            if (face == null)
            {
                throw new ArgumentNullException(Resources.Face);
            }

            bool isColored;
            var indexedQuad = IndexedQuad.FromQuad(face, (q, p) => this.InsertVertex(q, p, indexLookup), out isColored);
            if (!indexedQuad.IsDegenerated)
            {
                this.UpdateMeshKind(indexedQuad);
                this.faces.Add(indexedQuad);
                this.hasColoredFaces |= isColored;
            }
        }

        /// <summary>
        /// Null throws. With a lookup present, a vertex the lookup already holds is not appended.
        /// </summary>
        public void Add(IPoint3 vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException(Resources.Vertex);
            }

            this.AddVertex(vertex);
        }

        /// <summary>
        /// With offset 0, the given face instance itself is stored. Otherwise
        /// IndexedQuad.FromIndexedQuad rebuilds it with the offset, and the colour flag comes from
        /// that rebuild.
        /// </summary>
        public void Add(IndexedQuad face, int indexOffset = 0)
        {
            if (face == null)
            {
                throw new ArgumentNullException(Resources.Face);
            }

            if (!face.IsDegenerated)
            {
                this.UpdateMeshKind(face);

                if (indexOffset == 0)
                {
                    this.faces.Add(face);
                    if (face is IColored)
                    {
                        this.hasColoredFaces = true;
                    }
                }
                else
                {
                    bool isColored;
                    this.faces.Add(IndexedQuad.FromIndexedQuad(face, indexOffset, out isColored));
                    if (isColored)
                    {
                        this.hasColoredFaces = true;
                    }
                }
            }
        }

        /// <summary>
        /// The faces are taken to index into the given vertices; each face gets offset (vertex
        /// count before the call minus indexOffset). Example: with 10 existing vertices and
        /// indexOffset 0, the offset is 10; with indexOffset 10, the faces are added unchanged.
        /// </summary>
        public void Add(IEnumerable<IPoint3> vertices, IEnumerable<IndexedQuad> faces, int indexOffset = 0)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException(Resources.Point);
            }

            if (faces == null)
            {
                throw new ArgumentNullException(Resources.MeshQuads);
            }

            // The count is captured before the parallel step, so the face offset does not depend
            // on how far the vertex branch has progressed.
            var vertexCount = this.vertices.Count;

            // Vertices and faces are appended concurrently into their separate lists; both
            // branches may set hasColoredFaces.
            Parallel.Invoke(
                () =>
                {
                    this.AddVertices(vertices);
                },
                () =>
                {
                    foreach (var indexedQuad in faces)
                    {
                        this.Add(indexedQuad, vertexCount - indexOffset);
                    }
                });
        }

        /// <summary>
        /// Automatic and Averaged both compute averaged normals over the triangle split of the
        /// faces and record the method used. Edged, or any other value, throws
        /// NotSupportedException.
        /// </summary>
        public override void CalculateNormals(MeshNormalCalculationMethod method)
        {
            switch (method)
            {
                case MeshNormalCalculationMethod.Automatic:
                case MeshNormalCalculationMethod.Averaged:
                    // HasNormals takes the result of the calculation, and the normals field is
                    // replaced through the out parameter.
                    this.HasNormals = CalculateAveragedNormals(this.GetFaces(), this.vertices, out this.normals);
                    this.NormalCalculationMethod = method;

                    break;

                case MeshNormalCalculationMethod.Edged:
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Null throws. Matching is done by the lookup built from IndexLookupProvider with
        /// Tolerance, so it follows that dictionary's key comparison.
        /// </summary>
        public bool Contains(IPoint3 vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException(Resources.Point);
            }

            this.SyncLookup();

            return this.indexLookup.ContainsKey(vertex);
        }

        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            existingBoundingBox.Merge(this.vertices);
        }

        /// <summary>
        /// Without an argument, the area is measured in XYH.
        /// </summary>
        public override double GetArea()
        {
            return this.GetArea(DimensionKind.XYH);
        }

        /// <summary>
        /// Sums the areas of the triangles that the faces split into through IndexedQuad.GetFaces.
        /// </summary>
        public override double GetArea(DimensionKind dimensionKind)
        {
            return this.GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
        }

        /// <summary>
        /// The mesh reports no boundaries and returns an empty sequence.
        /// </summary>
        public override IEnumerable<IBoundary> GetBoundaries()
        {
            yield break;
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return this.vertices;
        }

        /// <summary>
        /// Returns the indices of vertices on edges used by exactly one face, so inner hole rims
        /// are included. Example: two quads sharing edge 1–2 list that edge twice, so it is
        /// dropped, and six boundary edges remain.
        /// </summary>
        public IEnumerable<int> GetConvexHullVertexIndices()
        {
            // Each face contributes at most four edges, so the list capacity is four per face.
            var lineSegments = new List<IndexedLineSegment>(this.faces.Count * 4);
            foreach (var face in this.faces)
            {
                lineSegments.Add(new IndexedLineSegment(face.A, face.B));
                lineSegments.Add(new IndexedLineSegment(face.B, face.C));

                // A triangular face is closed with C–A instead of going through D.
                if (!face.IsTriangle)
                {
                    lineSegments.Add(new IndexedLineSegment(face.C, face.D));
                    lineSegments.Add(new IndexedLineSegment(face.D, face.A));
                }
                else
                {
                    lineSegments.Add(new IndexedLineSegment(face.C, face.A));
                }
            }

            return

                // Find outer vertices by finding all hull edges (this step handles also holes lying inside)
                lineSegments
                .GroupBy(lineSegment => lineSegment, new IndexedLineSegment.SymmetricComparer())
                .Where(g => g.Count() == 1)
                .SelectMany(g => new[] { g.Key.Start, g.Key.End })
                .Distinct();
        }

        /// <summary>
        /// Splits every face into triangles; normals, area and triangle output all use this split.
        /// </summary>
        public IEnumerable<IndexedTriangle> GetFaces()
        {
            return this.faces.SelectMany(f => f.GetFaces());
        }

        public override bool GetHasColoredFaces()
        {
            return this.hasColoredFaces;
        }

        public override IEnumerable<LineSegment> GetLineSegments()
        {
            return this.GetWireframe().Select(s => LineSegment.FromIndexedLineSegment(s, this.vertices));
        }

        public override MeshKind GetMeshKind()
        {
            return this.meshKind;
        }

        /// <summary>
        /// Returns null unless there is exactly one normal per vertex.
        /// </summary>
        public override IEnumerable<IndexedTriangle> GetNormalFaces()
        {
            if (this.normals == null || this.normals.Count != this.VertexCount)
            {
                return null;
            }

            return this.GetFaces();
        }

        /// <summary>
        /// Returns null unless there is one normal per vertex or one per face; the list is wrapped
        /// read-only and not copied.
        /// </summary>
        public override IList<Vector3D> GetNormals()
        {
            if (this.normals == null || (this.normals.Count != this.VertexCount && this.normals.Count != this.FaceCount))
            {
                return null;
            }

            return this.normals.AsReadOnly();
        }

        public override double GetPerimeter()
        {
            return this.GetPerimeter(DimensionKind.XYH);
        }

        /// <summary>
        /// The perimeter is the summed length, in the given dimension, of the edges used by only
        /// one face.
        /// </summary>
        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            return this.GetConvexHullLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
        }

        /// <summary>
        /// Rebuilds Quad geometry from each face and the vertex list on every enumeration.
        /// </summary>
        public IEnumerable<Quad> GetQuads()
        {
            return this.faces.Select(f => Quad.FromIndexedQuad(f, this.vertices));
        }

        public override IEnumerable<Triangle> GetTriangles()
        {
            return this.GetFaces().Select(f => Triangle.FromIndexedTriangle(f, this.vertices));
        }

        public override IEnumerable<IPoint3> GetVertices()
        {
            return this.vertices;
        }

        /// <summary>
        /// Null throws; returns -1 when the lookup does not hold the vertex.
        /// </summary>
        public int GetVertexIndex(IPoint3 vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException(Resources.Point);
            }

            this.SyncLookup();

            int index;
            if (this.indexLookup.TryGetValue(vertex, out index))
            {
                return index;
            }

            return -1;
        }

        public IEnumerable<IndexedLineSegment> GetWireframe()
        {
            return GetWireframe(this.faces);
        }

        /// <summary>
        /// Removing a point rebuilds the mesh from every quad that does not touch it; the comparer
        /// is used both for the presence test and for the filter.
        /// </summary>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // A null point returns this same instance unchanged, whereas a null comparer throws.
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException(Resources.EqualityComparer);
            }

            // When the point is absent, the same instance is returned rather than a copy.
            if (!this.GetConstructionVertices().Contains(point, equalityComparer))
            {
                return this;
            }

            var quadMesh = new QuadMesh(this.Dimension);
            foreach (var quad in this.GetQuads().WhereNot(t => t.GetVertices().Contains(point, equalityComparer)))
            {
                quadMesh.Add(quad);
            }

            return quadMesh;
        }

        /// <summary>
        /// When context.Add returns false for this mesh, nothing is transformed. Null vertex slots
        /// are skipped.
        /// </summary>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            if ((context == null) || context.Add(this))
            {
                foreach (var point in this.vertices.WhereNotNull())
                {
                    point.Transform(ref transform, context);
                }
            }
        }

        /// <summary>
        /// Vertices whose transform fails are set to null instead of removed, so the face indices
        /// stay aligned. Returns true when at least three vertices survive, or when the context
        /// skips the mesh.
        /// </summary>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if ((context == null) || context.Add(this))
            {
                var count = 0;
                for (var i = 0; i < this.vertices.Count; i++)
                {
                    var vertex = this.vertices[i];
                    if (vertex != null)
                    {
                        if (vertex.Transform(shapeTransform, context))
                        {
                            count++;
                        }
                        else
                        {
                            this.vertices[i] = null;
                        }
                    }
                }

                return count >= 3;
            }

            return true;
        }

        #endregion Public Methods and Operators

        #region Methods

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitQuadMesh(this);
        }

        /// <summary>
        /// Uses the same one-face-only edge rule as GetConvexHullVertexIndices, but turns each kept
        /// edge into an XYZ LineSegment.
        /// </summary>
        protected override IEnumerable<LineSegment> GetConvexHullLineSegments()
        {
            var lineSegments = new List<IndexedLineSegment>(this.faces.Count * 4);
            foreach (var face in this.faces)
            {
                lineSegments.Add(new IndexedLineSegment(face.A, face.B));
                lineSegments.Add(new IndexedLineSegment(face.B, face.C));

                if (!face.IsTriangle)
                {
                    lineSegments.Add(new IndexedLineSegment(face.C, face.D));
                    lineSegments.Add(new IndexedLineSegment(face.D, face.A));
                }
                else
                {
                    lineSegments.Add(new IndexedLineSegment(face.C, face.A));
                }
            }

            return
                lineSegments
                .GroupBy(lineSegment => lineSegment, new IndexedLineSegment.SymmetricComparer())
                .Where(g => g.Count() == 1)
                .Select(g => g.Key)
                .Select(
                    t =>
                    new LineSegment(this.vertices[t.Start], this.vertices[t.End], DimensionKind.XYZ));
        }

        /// <summary>
        /// Maps the boundary indices from GetConvexHullVertexIndices to the vertices they point to.
        /// </summary>
        protected override IEnumerable<IPoint3> GetConvexHullVertices()
        {
            return this.GetConvexHullVertexIndices().Select(i => this.vertices[i]);
        }

        /// <summary>
        /// An empty mesh accepts any quad; otherwise the quad must share at least one vertex with
        /// the mesh.
        /// </summary>
        private static bool TryAddQuad(QuadMesh quadMesh, Quad quad)
        {
            if (quadMesh.FaceCount == 0 || quadMesh.Joins(quad))
            {
                quadMesh.Add(quad);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The new vertex's index is the current count, so the lookup and the list stay aligned.
        /// When TryAdd reports the vertex as present, nothing changes.
        /// </summary>
        private void AddVertex(IPoint3 vertex)
        {
            if (this.indexLookup != null)
            {
                if (!TryAdd(this.indexLookup, vertex, this.vertices.Count))
                {
                    return;
                }
            }

            this.hasColoredFaces = this.hasColoredFaces || vertex is IColored;
            this.HasNormals = this.HasNormals || vertex is IContainsNormal;
            this.vertices.Add(vertex);
        }

        /// <summary>
        /// Without a lookup, every vertex is appended, duplicates included. With one, only vertices
        /// TryAdd accepts are appended, and the index grows only for those.
        /// </summary>
        private void AddVertices(IEnumerable<IPoint3> vertices)
        {
            if (this.indexLookup == null)
            {
                foreach (var vertex in vertices)
                {
                    if (vertex is IColored)
                    {
                        this.hasColoredFaces = true;
                    }

                    this.HasNormals = this.HasNormals || vertex is IContainsNormal;
                    this.vertices.Add(vertex);
                }
            }
            else
            {
                var index = this.vertices.Count;

                foreach (var vertex in vertices)
                {
                    if (TryAdd(this.indexLookup, vertex, index))
                    {
                        if (vertex is IColored)
                        {
                            this.hasColoredFaces = true;
                        }

                        this.HasNormals = this.HasNormals || vertex is IContainsNormal;
                        this.vertices.Add(vertex);

                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the mesh's own lookup, which must already exist through SyncLookup.
        /// </summary>
        private int InsertVertex(Quad face, IPoint3 vertex)
        {
            return this.InsertVertex(face, vertex, this.indexLookup);
        }

        /// <summary>
        /// A null lookup throws InvalidOperationException and a null vertex throws
        /// ArgumentNullException. The returned index is either an existing vertex's index or the
        /// index of the vertex just appended.
        /// </summary>
        private int InsertVertex(Quad face, IPoint3 vertex, IDictionary<IPoint3, int> indexLookup)
        {
            if (indexLookup == null)
            {
                throw new InvalidOperationException(Resources.MeshQuads);
            }

            if (vertex == null)
            {
                throw new ArgumentNullException(Resources.Point);
            }

            // An uncoloured Point3 on a coloured face is replaced by a ColoredPoint3 carrying the
            // face colour. That replacement is what gets looked up and stored.
            if (vertex is IColored == false && vertex is Point3)
            {
                if (face is IColored coloredFace)
                {
                    vertex = new ColoredPoint3(vertex, coloredFace.GetColor());
                }
            }

            // The factory appends the vertex and returns its position, which is the count before
            // appending.
            return GetOrAdd(indexLookup, vertex, v =>
            {
                var index = this.vertices.Count;
                this.vertices.Add(v);
                return index;
            });
        }

        /// <summary>
        /// Checks the corners against the mesh through Contains, which builds the lookup if needed.
        /// </summary>
        private bool Joins(Quad quad)
        {
            // D only counts when it is non-null and IsFaceVisible(1) holds; A, B and C are always
            // checked.
            return this.Contains(quad.A) || this.Contains(quad.B) || this.Contains(quad.C) || (quad.D != null && quad.IsFaceVisible(1) && this.Contains(quad.D));
        }

        /// <summary>
        /// Throws InvalidOperationException when there is neither a lookup nor a provider.
        /// Otherwise it creates the lookup once and seeds it with the existing vertices, so later
        /// additions match them.
        /// </summary>
        private void SyncLookup()
        {
            if (this.indexLookup == null)
            {
                if (this.IndexLookupProvider == null)
                {
                    throw new InvalidOperationException(Resources.InvalidPropertyValueException);
                }
                else
                {
                    // The lookup is not serialized, so a deserialized mesh rebuilds it here on
                    // first use.
                    this.indexLookup = this.IndexLookupProvider(this.Tolerance);
                    AddRange(this.indexLookup, this.vertices);
                }
            }
        }

        /// <summary>
        /// Only changes Triangle to Quad, for a face that is not a triangle or has invisible edges.
        /// It never changes the kind back, and other kinds are left as they are.
        /// </summary>
        private void UpdateMeshKind(IndexedQuad indexedQuad)
        {
            if (this.meshKind == MeshKind.Triangle)
            {
                if (!indexedQuad.IsTriangle || indexedQuad.HasInvisibleEdges)
                {
                    this.meshKind = MeshKind.Quad;
                }
            }
        }

        #endregion Methods

        #region Constants and Fields

        /// <summary>
        /// Each face holds indices into the vertices list.
        /// </summary>
        [DataMember(Name = "f")]
        private readonly List<IndexedQuad> faces;

        [DataMember(Name = "v")]
        private readonly List<IPoint3> vertices;

        [DataMember(Name = "hcf")]
        private bool hasColoredFaces;

        /// <summary>
        /// Maps each vertex to its index in vertices; it must agree with that list for index reuse
        /// to work.
        /// </summary>
        [NonSerialized]
        private IDictionary<IPoint3, int> indexLookup;

        [DataMember(Name = "mk")]
        private MeshKind meshKind;

        /// <summary>
        /// Holds either one normal per vertex or one per face; GetNormals and GetNormalFaces check
        /// which by its count.
        /// </summary>
        [DataMember(Name = "n")]
        private List<Vector3D> normals;

        #endregion Constants and Fields
    }
}
