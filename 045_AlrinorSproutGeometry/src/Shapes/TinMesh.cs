/*
 * Stores a triangulated irregular network as a shared vertex list plus index triples into it, and
 * lets callers build, merge, query, edit and retriangulate that mesh. Triangles given by
 * coordinates become index triples through a lookup from point to index that SyncLookup builds
 * lazily, so equal points share one vertex slot. That lookup is not serialized and must exist
 * before any add, contains or remove that works by coordinates. Edits that drop faces or vertices
 * compact the lists, shift face indices down, rebuild the lookup and then recompute normals with
 * the method last used. Boundary edges, meaning edges used by exactly one face, drive the
 * perimeter, hull queries, hole patching and trimming.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Triangulation;
    using Alrinor.Sprout.Geometry.Triangulation.Sets;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media.Contracts;

    [Serializable]
    public class TinMesh : TinMeshBase, IContainsIndexedFaces, IContainsVertices, IContainsIndexedWireframe
    {
        /// <summary>
        /// Index triples into the vertices list; after RemoveVertices compacts the list, every
        /// index in them is shifted down to stay valid.
        /// </summary>
        [DataMember(Name = "f")]
        private readonly List<IndexedTriangle> faces;

        [DataMember(Name = "v")]
        private readonly List<IPoint3> vertices;

        /// <summary>
        /// Set when any added vertex or face implements IColored, and only cleared again by
        /// Triangulate.
        /// </summary>
        [DataMember(Name = "hcf")]
        private bool hasColoredFaces;

        /// <summary>
        /// Maps each vertex to its position in the vertices list; created on first need by
        /// SyncLookup and rebuilt after any change that shifts indices.
        /// </summary>
        [NonSerialized]
        private IDictionary<IPoint3, int> indexLookup;

        /// <summary>
        /// Holds either one normal per vertex or one per face; GetNormals, GetNormalFaces and
        /// RemoveFaces tell the two apart by comparing the count with VertexCount or FaceCount.
        /// </summary>
        [DataMember(Name = "n")]
        private List<Vector3D> normals;

        /// <summary>
        /// Does not build the index lookup here; the first call that needs it goes through
        /// SyncLookup.
        /// </summary>
        public TinMesh(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.faces = new List<IndexedTriangle>();
            this.vertices = new List<IPoint3>();
        }

        public TinMesh(IEnumerable<Triangle> faces, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            this.faces = new List<IndexedTriangle>();
            this.vertices = new List<IPoint3>();
            // The lookup has to exist before the loop, because InsertVertex throws when it is
            // null.
            this.SyncLookup();

            foreach (var face in faces.WhereNotNull())
            {
                bool hasColoredFace;
                // FromTriangle resolves each corner through InsertVertex, so a corner equal to one
                // already seen reuses that index instead of adding a new vertex.
                var indexedTriangle = IndexedTriangle.FromTriangle(face, this.InsertVertex, out hasColoredFace);

                // Degenerated faces are not stored, and they do not raise the colour flag either.
                if (!indexedTriangle.IsDegenerated)
                {
                    this.faces.Add(indexedTriangle);
                    this.hasColoredFaces |= hasColoredFace;
                }
            }
        }

        public int FaceCapacity
        {
            get
            {
                return this.faces.Capacity;
            }

            set
            {
                // Values of zero or below are ignored, so the current capacity stays as it is.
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
        /// Returns the backing list itself, so edits made through it do not update the index
        /// lookup.
        /// </summary>
        public IList<IndexedTriangle> Faces
        {
            get
            {
                return this.faces;
            }
        }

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
        /// Returns the backing list itself; adding or removing through it leaves indexLookup out of
        /// step until something rebuilds it.
        /// </summary>
        public IList<IPoint3> Vertices
        {
            get
            {
                return this.vertices;
            }
        }

        /// <summary>
        /// Splits the triangles into meshes whose members are linked through shared vertices. The
        /// first pass puts each triangle into the current mesh, into another mesh it touches, or
        /// into a new mesh. The second pass then merges any pair of meshes that turn out to touch.
        /// </summary>
        public static IReadOnlyList<TinMesh> CreateFromTriangles(IEnumerable<Triangle> triangles)
        {
            if (triangles == null)
            {
                throw new ArgumentNullException("triangles");
            }

            TinMesh tinMesh = new TinMesh();
            List<TinMesh> meshes = new List<TinMesh>();
            foreach (Triangle triangle in triangles.WhereNotNull())
            {
                // TryAddTriangle takes the triangle when the mesh is empty or shares a vertex with
                // it.
                if (!TryAddTriangle(tinMesh, triangle))
                {
                    tinMesh = null;
                    foreach (TinMesh mesh in meshes.Where(m => m != tinMesh))
                    {
                        if (TryAddTriangle(mesh, triangle))
                        {
                            tinMesh = mesh;
                            break;
                        }
                    }

                    // No existing mesh touches this triangle, so it starts a new group.
                    if (tinMesh == null)
                    {
                        tinMesh = new TinMesh();
                        meshes.Add(tinMesh);
                        TryAddTriangle(tinMesh, triangle);
                    }
                }
                else if (meshes.Count == 0)
                {
                    meshes.Add(tinMesh);
                }
            }

            for (int i = 0; i < meshes.Count; i++)
            {
                tinMesh = meshes[i];
                for (int j = i + 1; j < meshes.Count; j++)
                {
                    // A triangle placed before its neighbours arrived can leave two groups that
                    // later turn out to touch; this merges the later group into the earlier one.
                    if (meshes[j].GetTriangles().Any(tinMesh.Joins))
                    {
                        foreach (Triangle triangle in meshes[j].GetTriangles())
                        {
                            tinMesh.Add(triangle);
                        }

                        meshes.RemoveAt(j);
                        // The outer loop's i++ turns -1 into 0, so every pair is checked again
                        // after a merge; the loop ends once no two meshes share a vertex.
                        i = -1; // reset loop
                        break;
                    }
                }
            }

            return meshes;
        }

        /// <summary>
        /// Takes only meshes that expose indexed faces, then appends their vertices and faces
        /// through the vertex and face overload with an index offset of zero.
        /// </summary>
        public void Add(IMesh mesh)
        {
            if (mesh == null)
            {
                throw new ArgumentNullException(nameof(mesh));
            }

            IContainsIndexedFaces containsIndexedFaces = mesh as IContainsIndexedFaces;
            if (containsIndexedFaces == null)
            {
#pragma warning disable SA1137 // Elements should have the same indentation
                throw new ArgumentException(
                    "Adding meshes without indexed face information is not supported! Use IMesh.ExtractTriangles to triangulize.",
                    nameof(mesh));
#pragma warning restore SA1137 // Elements should have the same indentation
            }

            this.Add(mesh.GetVertices(), containsIndexedFaces.GetFaces());
        }

        /// <summary>
        /// Adds a face given by coordinates; each corner is matched against the mesh's own lookup,
        /// and only missing corners are appended as new vertices.
        /// </summary>
        public void Add(Triangle face)
        {
            if (face == null)
            {
                throw new ArgumentNullException("face");
            }

            this.SyncLookup();

            bool hasColoredFace;
            var indexedTriangle = IndexedTriangle.FromTriangle(face, this.InsertVertex, out hasColoredFace);

            if (!indexedTriangle.IsDegenerated)
            {
                this.faces.Add(indexedTriangle);
                this.hasColoredFaces |= hasColoredFace;
            }
        }

        /// <summary>
        /// Same as Add(Triangle), but corners are resolved through the caller's lookup and
        /// SyncLookup is not called. The caller must keep that lookup in step with this mesh's
        /// vertex order.
        /// </summary>
        public void Add(Triangle face, IDictionary<IPoint3, int> indexLookup)
        {
            if (face == null)
            {
                throw new ArgumentNullException("face");
            }

            bool hasColoredFace;
            var indexedTriangle = IndexedTriangle.FromTriangle(face, (t, p) => this.InsertVertex(t, p, indexLookup), out hasColoredFace);

            if (!indexedTriangle.IsDegenerated)
            {
                this.faces.Add(indexedTriangle);
                this.hasColoredFaces |= hasColoredFace;
            }
        }

        public void Add(IPoint3 vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException("vertex");
            }

            this.AddVertex(vertex);
        }

        /// <summary>
        /// With an offset of zero the face object itself is stored; otherwise FromIndexedTriangle
        /// builds a copy with the offset applied. Degenerated faces are dropped in both cases.
        /// </summary>
        public void Add(IndexedTriangle face, int indexOffset = 0)
        {
            if (face == null)
            {
                throw new ArgumentNullException("face");
            }

            if (!face.IsDegenerated)
            {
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
                    bool hasColoredFace;
                    this.faces.Add(IndexedTriangle.FromIndexedTriangle(face, indexOffset, out hasColoredFace));
                    if (hasColoredFace)
                    {
                        this.hasColoredFaces = true;
                    }
                }
            }
        }

        /// <summary>
        /// Appends vertices and faces at the same time on two parallel tasks. Faces receive
        /// vertexCount minus indexOffset as their offset. Example: with 10 existing vertices and
        /// indexOffset 0 the offset is 10. With indexOffset 10 it is 0, so faces that already count
        /// the existing vertices are stored unchanged.
        /// </summary>
        public void Add(IEnumerable<IPoint3> vertices, IEnumerable<IndexedTriangle> faces, int indexOffset = 0)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException("vertices");
            }

            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            // The count is taken before AddVertices runs, because the parallel vertex task changes
            // vertices.Count while the faces are being added.
            var vertexCount = this.vertices.Count;
#pragma warning disable SA1119 // Statement must not use unnecessary parenthesis
            Parallel.Invoke(() => { this.AddVertices(vertices); }, () =>
#pragma warning restore SA1119 // Statement must not use unnecessary parenthesis
            {
                foreach (var face in faces)
                {
                    this.Add(face, vertexCount - indexOffset);
                }
            });
        }

        public override void CalculateNormals(MeshNormalCalculationMethod method)
        {
            // Automatic picks Edged when the mesh has at least
            // VertexCountLimitForNormalCalculationMethodAutomatic vertices, and Averaged below
            // that.
            var calculationMethod = method == MeshNormalCalculationMethod.Automatic
                ? VertexCount >= VertexCountLimitForNormalCalculationMethodAutomatic
                    ? MeshNormalCalculationMethod.Edged
                    : MeshNormalCalculationMethod.Averaged
                : method;
            switch (calculationMethod)
            {
                case MeshNormalCalculationMethod.Edged:
                    this.HasNormals = CalculateEdgedNormals(this.faces, this.vertices, out this.normals);
                    // The requested method, which may be Automatic, is stored instead of the
                    // resolved one, so a later ReCalculateNormals chooses again from the vertex
                    // count at that time.
                    this.NormalCalculationMethod = method;
                    break;
                case MeshNormalCalculationMethod.Averaged:
                    this.HasNormals = CalculateAveragedNormals(this.GetFaces(), this.vertices, out this.normals);
                    this.NormalCalculationMethod = method;
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Drops faces that have a null or NaN corner and every vertex that no kept face
        /// references, then recomputes normals if anything changed. Example: with faces (0,1,2) and
        /// (2,3,4), vertex 3 NaN and vertex 5 unused, the second face goes and vertices 3, 4 and 5
        /// are removed.
        /// </summary>
        public override void Clean()
        {
            var normalCalculationMethod = this.GetNormalCalculationMethod();

            // Starts with every index marked for removal; each corner of a valid face takes its
            // index out of the set.
            HashSet<int> remainingIndices = new HashSet<int>();
            for (var i = 0; i < this.vertices.Count; i++)
            {
                remainingIndices.Add(i);
            }

            var removedFaces = 0;
            for (var i = 0; i < this.faces.Count; i++)
            {
                var face = this.faces[i];

                foreach (var vertexIndex in new[] { face.A, face.B, face.C })
                {
                    // Indices outside the vertex list are skipped here rather than treated as bad
                    // corners.
                    if (vertexIndex < 0 || vertexIndex >= this.vertices.Count)
                    {
                        continue;
                    }

                    var point = this.vertices[vertexIndex];
                    if (point != null && !double.IsNaN(point.GetX()) && !double.IsNaN(point.GetY()) && !double.IsNaN(point.GetZ()))
                    {
                        remainingIndices.Remove(vertexIndex);
                    }
                    else
                    {
                        // i-- keeps the loop on the face that slides into this slot; the break
                        // stops checking the rest of the removed face's corners.
                        this.faces.RemoveAt(i--);
                        removedFaces++;
                        break;
                    }
                }
            }

            // RemoveVertices also deletes any face that still points at a removed index and shifts
            // the indices of the others.
            this.RemoveVertices(remainingIndices);
            if (remainingIndices.Count > 0 || removedFaces > 0)
            {
                this.ReCalculateNormals(normalCalculationMethod);
            }
        }

        /// <summary>
        /// Looks the vertex up in the index lookup, building the lookup first if needed.
        /// </summary>
        public bool Contains(IPoint3 vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException("point");
            }

            this.SyncLookup();
            return this.indexLookup.ContainsKey(vertex);
        }

        /// <summary>
        /// True when all three corners are mesh vertices, even if no single face joins them.
        /// </summary>
        public bool Contains(Triangle triangle)
        {
            if (triangle == null)
            {
                throw new ArgumentNullException("triangle");
            }

            return this.Contains(triangle.A) && this.Contains(triangle.B) && this.Contains(triangle.C);
        }

        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            existingBoundingBox.Merge(this.vertices);
        }

        /// <summary>
        /// Without an argument the area is measured in the XYH dimension.
        /// </summary>
        public override double GetArea()
        {
            return this.GetArea(DimensionKind.XYH);
        }

        public override double GetArea(DimensionKind dimensionKind)
        {
            return this.GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
        }

        /// <summary>
        /// A TIN mesh reports no boundary objects here; its open edges are available through
        /// GetConvexHullVertexIndices and GetConvexHullLineSegments.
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
        /// Despite the name, this returns the ends of boundary edges, meaning edges that exactly
        /// one face uses. Example: two triangles sharing one edge give six edges; the shared one is
        /// counted twice, which leaves four boundary edges and four distinct vertices.
        /// </summary>
        public IEnumerable<int> GetConvexHullVertexIndices()
        {
            var edges = new List<IndexedLineSegment>(this.faces.Count * 3);

            foreach (var face in this.faces)
            {
                edges.AddRange(face.GetWireframe());
            }

            return edges.GroupBy(lineSegment => lineSegment, new IndexedLineSegment.SymmetricComparer()).Where(g => g.Count() == 1).SelectMany(
                g => new[]
                         {
                             g.Key.Start, g.Key.End
                         }).Distinct();
        }

        public override IEnumerable<IndexedTriangle> GetFaces()
        {
            return this.faces;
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
            return MeshKind.Triangle;
        }

        /// <summary>
        /// Returns the faces only while there is one normal per vertex, so the faces can index the
        /// normals too; otherwise returns null.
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
        /// Accepts either layout of normals, one per vertex or one per face, and returns null when
        /// the count matches neither.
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
        /// Sums the lengths of the boundary edges, so interior edges do not count and the edges of
        /// a hole add to the result.
        /// </summary>
        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            return this.GetConvexHullLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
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
        /// Returns -1 when the vertex is not in the lookup.
        /// </summary>
        public int GetVertexIndex(IPoint3 vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException("point");
            }

            this.SyncLookup();
            int index;
            if (this.indexLookup.TryGetValue(vertex, out index))
            {
                return index;
            }

            return -1;
        }

        public override IEnumerable<IndexedLineSegment> GetWireframe()
        {
            return GetWireframe(this.faces);
        }

        /// <summary>
        /// Keeps the first face of each group that IndexedTriangle.SymmetricComparer treats as
        /// equal, and rebuilds the list only when something was dropped. Returns the number of
        /// faces removed.
        /// </summary>
        public int RemoveDuplicatedFaces()
        {
            var setWithoutDuplicates = this.faces.Distinct(new IndexedTriangle.SymmetricComparer()).ToList();
            var numberOfRemovedDuplicates = this.faces.Count - setWithoutDuplicates.Count;
            if (numberOfRemovedDuplicates > 0)
            {
                this.faces.Clear();
                this.faces.AddRange(setWithoutDuplicates);
            }

            return numberOfRemovedDuplicates;
        }

        public int RemoveFaces(IEnumerable<IndexedTriangle> faces)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            var normalCalculationMethod = this.GetNormalCalculationMethod();
            // Matching uses IndexedTriangle.SymmetricComparer, so a face to remove is compared
            // with the stored faces through that comparer.
            var toRemove = faces.ToHashSet(new IndexedTriangle.SymmetricComparer());
            var removedFaces = this.RemoveFaces(toRemove.Contains);
            if (removedFaces > 0)
            {
                this.ReCalculateNormals(normalCalculationMethod);
            }

            return removedFaces;
        }

        /// <summary>
        /// Each triangle is turned into an index triple through the lookup; a triangle with any
        /// corner that is not a mesh vertex becomes null and is ignored.
        /// </summary>
        public int RemoveFaces(IEnumerable<Triangle> faces)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            this.SyncLookup();

            return this.RemoveFaces(faces.Select(f => this.FromTriangle(f, this.indexLookup)).WhereNotNull());
        }

        /// <summary>
        /// Returns this mesh unchanged when the point is null or not a vertex; otherwise builds a
        /// new mesh from every triangle that does not touch the point.
        /// </summary>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }

            if (!this.GetConstructionVertices().Contains(point, equalityComparer))
            {
                return this;
            }

            TinMesh tinMesh = new TinMesh(this.Dimension);
            foreach (var triangle in this.GetTriangles().WhereNot(t => t.GetVertices().Contains(point, equalityComparer)))
            {
                tinMesh.Add(triangle);
            }

            return tinMesh;
        }

        /// <summary>
        /// Removes the given faces and the vertices lying inside them, then fills the hole each
        /// group leaves. A group of four or more outline vertices is tessellated; a group of
        /// exactly three becomes one triangle. New faces are turned to point the same way as the
        /// faces they replace. Returns the number of vertices removed.
        /// </summary>
        public int RemoveVertices(IEnumerable<IndexedTriangle> faces, Vector3D? normal)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            var normalCalculationMethod = this.GetNormalCalculationMethod();

            var indexedTriangleComparer = new IndexedTriangle.SymmetricComparer();
            var existingFaces = this.faces.ToHashSet(indexedTriangleComparer);
            // Starts as every vertex on the mesh boundary; the next steps keep only boundary
            // vertices that are used by the selected faces alone.
            var hullVertices = new HashSet<int>(this.GetConvexHullVertexIndices());

            // Faces that are null or not in the mesh are discarded before any work is done.
            faces = faces.Where(f => f != null && existingFaces.Contains(f)).ToList();

            // Collects the faces that touch the boundary and are not selected; their vertices must
            // survive.
            var removedFaces = existingFaces.Where(f => hullVertices.Contains(f.A) || hullVertices.Contains(f.B) || hullVertices.Contains(f.C))
                .ToHashSet(indexedTriangleComparer);

            removedFaces.RemoveRange(faces);
            hullVertices.RemoveRange(removedFaces.SelectMany(f => f.GetVertices()));

            var edgeComparer = new IndexedLineSegment.SymmetricComparer();
            // Starts with every corner of the selected faces; endpoints of the selection's own
            // boundary are taken back out below unless they belong only to removed faces on the
            // mesh boundary.
            HashSet<int> toRemove = new HashSet<int>();
            foreach (var edge in faces.SelectMany(
                f =>
                {
                    toRemove.Add(f.A);
                    toRemove.Add(f.B);
                    toRemove.Add(f.C);
                    return f.GetWireframe();
                }).GroupBy(ls => ls, edgeComparer).Where(g => g.Count() == 1).Select(g => g.Key))
            {
                if (!hullVertices.Contains(edge.Start))
                {
                    toRemove.Remove(edge.Start);
                }

                if (!hullVertices.Contains(edge.End))
                {
                    toRemove.Remove(edge.End);
                }
            }

            // Only selected faces that touch a vertex being removed take part in patching;
            // IndexedTriangle.Join groups them into outlines.
            var outlines = IndexedTriangle.Join(
                faces.Where(
                    f => toRemove.Contains(f.A) || toRemove.Contains(f.B) || toRemove.Contains(f.C)));

            foreach (var outline in outlines)
            {
                // Summed unit normals of the removed faces give the side the patch has to face.
                Vector3D patchNormal = Vector3D.Zero;
                HashSet<int> remaining = new HashSet<int>();

                // Outline edges are the edges used by exactly one face of the outline; their
                // endpoints are the vertices the patch must span.
                var patch = IndexedLineSegment.Join(outline.SelectMany(
                    f =>
                    {
                        var faceNormal = Triangle.FromIndexedTriangle(f, this.vertices).Normal;
                        faceNormal.Normalize();
                        patchNormal += faceNormal;
                        return f.GetWireframe();
                    }).GroupBy(ls => ls, edgeComparer).Where(g => g.Count() == 1).Select(
                    g =>
                    {
                        remaining.Add(g.Key.Start);
                        remaining.Add(g.Key.End);
                        return g.Key;
                    })).ToList();
                if (remaining.Count > 3)
                {
                    var tessellatedFaces = Tessellate(this.vertices, patch, normal, this.indexLookup);

                    foreach (var face in tessellatedFaces)
                    {
                        var temp = face;
                        var current = Triangle.FromIndexedTriangle(temp, this.vertices).Normal;
                        // A negative dot product means the new face points against the removed
                        // surface, so swapping B and C reverses its winding.
                        if (Vector3D.Dot(patchNormal, current) < 0)
                        {
                            temp = new IndexedTriangle(temp.A, temp.C, temp.B);
                        }

                        this.faces.Add(temp);
                    }
                }
                else if (remaining.Count == 3)
                {
                    // Normalizing does not change the sign of the dot product below; the
                    // orientation test works the same as in the tessellated branch.
                    patchNormal.Normalize();
                    // HashSet order is not fixed, so the triangle's winding is arbitrary until the
                    // dot test flips it when needed.
                    var coords = remaining.ToList();
                    var temp = new IndexedTriangle(coords[0], coords[1], coords[2]);
                    var current = Triangle.FromIndexedTriangle(temp, this.vertices).Normal;
                    if (Vector3D.Dot(patchNormal, current) < 0)
                    {
                        temp = new IndexedTriangle(temp.A, temp.C, temp.B);
                    }

                    this.faces.Add(temp);
                }
            }

            // Runs after the patches are added: it deletes every face that references a removed
            // index, including the selected ones, and shifts the indices of the patch faces down.
            this.RemoveVertices(toRemove);
            if (toRemove.Count > 0)
            {
                this.ReCalculateNormals(normalCalculationMethod);
            }

            return toRemove.Count;
        }

        /// <summary>
        /// Resolves coordinate triangles to index triples through the lookup, drops those with
        /// unknown corners, and hands the rest to the indexed overload.
        /// </summary>
        public override int RemoveVertices(IEnumerable<Triangle> faces, Vector3D? normal)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            this.SyncLookup();

            return this.RemoveVertices(faces.Select(f => this.FromTriangle(f, this.indexLookup)).WhereNotNull(), normal);
        }

        /// <summary>
        /// When a context is given and its Add returns false, the mesh is left as it is; otherwise
        /// each non-null vertex is transformed in place.
        /// </summary>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            if (context != null && !context.Add(this))
            {
                return;
            }

            foreach (var vertex in this.vertices.WhereNotNull())
            {
                vertex.Transform(ref transform, context);
            }
        }

        /// <summary>
        /// A vertex whose transform fails is set to null but stays in the list, so face indices do
        /// not shift; Clean later drops faces that use such a vertex.
        /// </summary>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context != null && !context.Add(this))
            {
                // A mesh the context turns away reports success without changing any vertex.
                return true;
            }

            int validVertexCount = 0;
            for (var i = 0; i < this.vertices.Count; i++)
            {
                var vertex = this.vertices[i];
                if (vertex == null)
                {
                    continue;
                }

                if (vertex.Transform(shapeTransform, context))
                {
                    validVertexCount++;
                }
                else
                {
                    this.vertices[i] = null;
                }
            }

            // Succeeds only when at least three vertices transformed, the fewest that can still
            // form a face.
            return validVertexCount >= 3;
        }

        /// <summary>
        /// Rebuilds every face from the vertex cloud alone; existing faces and the colour flag are
        /// discarded first. An empty vertex list returns early and leaves the faces untouched.
        /// </summary>
        public void Triangulate(double maximumError = 1E-12)
        {
            if (this.vertices.Count <= 0)
            {
                return;
            }

            this.faces.Clear();
            this.hasColoredFaces = false;

            // maximumError is the tolerance handed to the PointSet.
            PointSet pointSet = new PointSet(maximumError);
            pointSet.AddPoints(this.vertices, -1);
            Triangulator.Triangulate(pointSet);

            this.vertices.Clear();
            // The vertex list is replaced by the point set's points, whose order and count can
            // differ from the input, so the face indices from the triangulation refer to this new
            // list.
            this.vertices.AddRange(pointSet.Points.Select(p => p.Point).Cast<IPoint3>());
            // An existing lookup is refilled to match the new vertex order; a missing one stays
            // missing until SyncLookup builds it.
            if (this.indexLookup != null)
            {
                this.indexLookup.Clear();
                AddRange(this.indexLookup, this.vertices);
            }

            foreach (var face in PointSet.ToIndexedTriangles(pointSet))
            {
                this.Add(face);
            }
        }

        /// <summary>
        /// Peels the selected faces away from the mesh boundary inward. A selected face goes once
        /// one of its edges lies on the current boundary; its other two edges then become boundary.
        /// Selected faces that cannot be reached from the boundary through other selected faces are
        /// kept. Returns the number of faces removed.
        /// </summary>
        public int TrimFaces(IEnumerable<IndexedTriangle> faces)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            var normalCalculationMethod = this.GetNormalCalculationMethod();
            var indexedTriangleComparer = new IndexedTriangle.SymmetricComparer();
            var edgeComparer = new IndexedLineSegment.SymmetricComparer();

            var toTrim = faces.ToHashSet(indexedTriangleComparer);

            // Maps each selected face to its position in the face list; a face listed twice keeps
            // its last position.
            Dictionary<IndexedTriangle, int> fi = new Dictionary<IndexedTriangle, int>(indexedTriangleComparer);
            // fi is filled as a side effect while ToHashSet enumerates this query, so it is
            // complete only after outerSegments exists.
            var outerSegments = this.faces.SelectMany(
                (f, i) =>
                {
                    if (toTrim.Contains(f))
                    {
                        fi[f] = i;
                    }

                    return f.GetWireframe();
                }).GroupBy(ls => ls, edgeComparer).Where(g => g.Count() == 1).Select(g => g.Key).ToHashSet(edgeComparer);

            var removed = 0;
            var edges = new IndexedLineSegment[3];
            int count;
            // Each pass can expose new boundary edges, so the loop repeats until a pass removes
            // nothing.
            do
            {
                count = 0;
                foreach (var face in fi.ToList())
                {
                    edges[0] = new IndexedLineSegment(face.Key.A, face.Key.B);
                    edges[1] = new IndexedLineSegment(face.Key.B, face.Key.C);
                    edges[2] = new IndexedLineSegment(face.Key.C, face.Key.A);
                    for (int i = 0; i < edges.Length; i++)
                    {
                        if (!outerSegments.Contains(edges[i]))
                        {
                            continue;
                        }

                        // Writing null keeps the positions stored in fi valid; the nulls are
                        // compacted after the loop.
                        this.faces[face.Value] = null;
                        fi.Remove(face.Key);
                        count++;
                        // The shared edge is taken off the boundary and the face's other two edges
                        // are added, which is what lets its neighbours be reached on a later pass.
                        outerSegments.Remove(edges[i]);
                        outerSegments.Add(edges[(i + 1) % edges.Length]);
                        outerSegments.Add(edges[(i + 2) % edges.Length]);
                        break;
                    }
                }

                removed += count;
            }
            while (count > 0);

            if (removed > 0)
            {
                // Removes the null placeholders in one sweep, keeping per-face normals aligned.
                this.RemoveFaces(f => f == null);

                this.ReCalculateNormals(normalCalculationMethod);
            }

            return removed;
        }

        /// <summary>
        /// Resolves coordinate triangles to index triples through the lookup, drops those with
        /// unknown corners, and trims with the indexed overload.
        /// </summary>
        public override int TrimFaces(IEnumerable<Triangle> faces)
        {
            if (faces == null)
            {
                throw new ArgumentNullException("faces");
            }

            this.SyncLookup();

            return this.TrimFaces(faces.Select(f => this.FromTriangle(f, this.indexLookup)).WhereNotNull());
        }

        /// <summary>
        /// Double dispatch: the visitor receives the concrete TinMesh type.
        /// </summary>
        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitTinMesh(this);
        }

        /// <summary>
        /// Same boundary-edge test as GetConvexHullVertexIndices, with each edge turned into a
        /// segment between the actual vertex points.
        /// </summary>
        protected override IEnumerable<LineSegment> GetConvexHullLineSegments()
        {
            var edges = new List<IndexedLineSegment>(this.faces.Count * 3);

            foreach (var face in this.faces)
            {
                edges.AddRange(face.GetWireframe());
            }

            return edges.GroupBy(lineSegment => lineSegment, new IndexedLineSegment.SymmetricComparer()).Where(g => g.Count() == 1).Select(
                g => g.Key).Select(lineSegment => new LineSegment(this.vertices[lineSegment.Start], this.vertices[lineSegment.End]));
        }

        protected override IEnumerable<IPoint3> GetConvexHullVertices()
        {
            return this.GetConvexHullVertexIndices().Select(i => this.vertices[i]);
        }

        /// <summary>
        /// An empty mesh takes any triangle; otherwise the triangle has to share at least one
        /// vertex with the mesh.
        /// </summary>
        private static bool TryAddTriangle(TinMesh tinMesh, Triangle triangle)
        {
            if (tinMesh.FaceCount == 0 || tinMesh.Joins(triangle))
            {
                tinMesh.Add(triangle);

                return true;
            }

            return false;
        }

        /// <summary>
        /// When a lookup exists and its TryAdd rejects the vertex, nothing is appended and no flag
        /// changes.
        /// </summary>
        private void AddVertex(IPoint3 vertex)
        {
            if (this.indexLookup != null && !TryAdd(this.indexLookup, vertex, this.vertices.Count))
            {
                return;
            }

            // Colour and normal flags are only ever raised here, never lowered.
            this.hasColoredFaces = this.hasColoredFaces || vertex is IColored;
            this.HasNormals = this.HasNormals || vertex is IContainsNormal;
            this.vertices.Add(vertex);
        }

        /// <summary>
        /// Without a lookup every vertex is appended. With one, index counts only the vertices the
        /// lookup accepts, so each accepted vertex is registered with the position it actually
        /// gets.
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
        /// Resolves all three corners through the given lookup and returns null when any corner is
        /// missing, so callers can filter such triangles out.
        /// </summary>
        private IndexedTriangle FromTriangle(Triangle face, IDictionary<IPoint3, int> indexLookup)
        {
            if (indexLookup == null)
            {
#pragma warning disable SA1137 // Elements should have the same indentation
                throw new InvalidOperationException(
                    "To insert indexed triangle by Triangle vertex coordinate comparision into a TinMesh the index lookup feature have to be initialized.");
#pragma warning restore SA1137 // Elements should have the same indentation
            }

            if (face == null)
            {
                throw new ArgumentNullException("face");
            }

            int indexA;
            int indexB;
            int indexC;
            if (!indexLookup.TryGetValue(face.A, out indexA) || !indexLookup.TryGetValue(face.B, out indexB) ||
                !indexLookup.TryGetValue(face.C, out indexC))
            {
                return null; // all indices should be available
            }

            return new IndexedTriangle(indexA, indexB, indexC);
        }

        /// <summary>
        /// Delegate used by FromTriangle; it resolves corners through the mesh's own lookup.
        /// </summary>
        private int InsertVertex(Triangle face, IPoint3 vertex)
        {
            return this.InsertVertex(face, vertex, this.indexLookup);
        }

        private int InsertVertex(Triangle face, IPoint3 vertex, IDictionary<IPoint3, int> indexLookup)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException("vertex");
            }

            if (indexLookup == null)
            {
#pragma warning disable SA1137 // Elements should have the same indentation
                throw new InvalidOperationException(
                    "To insert indexed triangle by Triangle vertex coordinate comparision into a TinMesh the index lookup feature have to be initialized.");
#pragma warning restore SA1137 // Elements should have the same indentation
            }

            var vertexColor = vertex as IColored;
            // A plain Point3 on a coloured face becomes a ColoredPoint3 carrying the face colour,
            // so the colour is kept on the vertex.
            if (vertexColor == null && vertex is Point3)
            {
                var faceColor = face as IColored;
                if (faceColor != null)
                {
                    vertex = new ColoredPoint3(vertex, faceColor.GetColor());
                }
            }

            // GetOrAdd returns the index of an existing vertex, or appends the new one and records
            // its position as the current count.
            return GetOrAdd(indexLookup, vertex, v =>
            {
                var index = this.vertices.Count;
                this.vertices.Add(v);
                return index;
            });
        }

        /// <summary>
        /// True when the triangle shares at least one corner with this mesh, judged through the
        /// index lookup.
        /// </summary>
        private bool Joins(Triangle triangle)
        {
            return this.Contains(triangle.A) || this.Contains(triangle.B) || this.Contains(triangle.C);
        }

        /// <summary>
        /// Does nothing when normals were never computed; Undefined discards them; any other method
        /// recomputes them on the new topology.
        /// </summary>
        private void ReCalculateNormals(MeshNormalCalculationMethod normalCalculationMethod)
        {
            if (this.normals == null)
            {
                return;
            }

            if (normalCalculationMethod == MeshNormalCalculationMethod.Undefined)
            {
                this.normals = null;
                return;
            }

            this.CalculateNormals(normalCalculationMethod);
        }

        private int RemoveFaces(Func<IndexedTriangle, bool> predicate)
        {
            // Normals are removed alongside faces only when there is one per face, which keeps
            // both lists index-aligned.
            var removeNormals = this.normals != null && this.faces.Count == this.normals.Count;
            var removedFaces = 0;
            for (var i = 0; i < this.faces.Count; i++)
            {
                if (!predicate(this.faces[i]))
                {
                    continue;
                }

                if (removeNormals)
                {
                    this.normals.RemoveAt(i);
                }

                // i-- revisits this slot, because RemoveAt moves the next face into it.
                this.faces.RemoveAt(i--);
                removedFaces++;
            }

            return removedFaces;
        }

        /// <summary>
        /// Deletes vertices from the highest index down, so removing one never shifts an index
        /// still waiting to be processed. Example: for {2, 5}, index 5 goes first and faces above 5
        /// drop by one, then index 2 goes. Faces that use a removed index are deleted.
        /// </summary>
        private void RemoveVertices(IEnumerable<int> indices)
        {
            foreach (int index in indices.OrderByDescending(i => i))
            {
                this.vertices.RemoveAt(index);
                for (var i = 0; i < this.faces.Count; i++)
                {
                    var face = this.faces[i];
                    if (face.Contains(index))
                    {
                        this.faces.RemoveAt(i--);
                        continue;
                    }

                    if (face.A > index)
                    {
                        face.A--;
                    }

                    if (face.B > index)
                    {
                        face.B--;
                    }

                    if (face.C > index)
                    {
                        face.C--;
                    }
                }
            }

            // Indices have shifted, so the lookup is rebuilt from the compacted list.
            if (this.indexLookup != null)
            {
                this.indexLookup.Clear();
                AddRange(this.indexLookup, this.vertices);
            }
        }

        /// <summary>
        /// Builds the lookup on first use from IndexLookupProvider and the mesh tolerance, and
        /// fills it with the current vertices; this also covers a mesh restored by serialization,
        /// whose lookup is not stored. Throws when no provider is set.
        /// </summary>
        private void SyncLookup()
        {
            if (this.indexLookup == null)
            {
                if (this.IndexLookupProvider == null)
                {
                    throw new InvalidOperationException(
                        "To modify a TinMesh the index lookup feature have to be initialized. To instantiate provide a EqualityTolerance by calling the constructor with an equality tolerance value.");
                }

                this.indexLookup = this.IndexLookupProvider(this.Tolerance);
                AddRange(this.indexLookup, this.vertices);
            }
        }
    }
}
