/*
 * Keeps a 3D shape as a list of vertices plus triangles and line segments that refer to those
 * vertices by index, along with flags for colours, normals, face kind and whether the surface is
 * closed. The Add overloads append data and can shift incoming indices so that they point past the
 * vertices already stored. The bulk overloads fill the vertex list and the primitive lists at the
 * same time on separate tasks. Static factories build a unit box, sphere, half-turn sphere or
 * cylinder once, then copy that template into a new solid, passing each vertex through a caller's
 * function. CheckIsSurfaceClosed tests closure by welding nearby vertices and counting how often
 * each edge occurs.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// Indexed mesh shape; triangles and segments store positions in the vertices list, so removing
    /// or reordering vertices would invalidate them. Fields are persisted under short DataMember
    /// names.
    /// </summary>
    [Serializable]
    public class Solid : Shape, ISolid
    {
        /// <summary>
        /// Triangles whose A, B and C are indices into vertices.
        /// </summary>
        [DataMember(Name = "f")]
        private readonly List<IndexedTriangle> faces;

        /// <summary>
        /// Wireframe segments, indexed into vertices in the same way as faces.
        /// </summary>
        [DataMember(Name = "w")]
        private readonly List<IndexedLineSegment> lineSegments;

        /// <summary>
        /// Shared vertex list for faces and segments; entries can become null after the
        /// IShapeTransform overload of Transform, but are never removed.
        /// </summary>
        [DataMember(Name = "v")]
        private readonly List<IPoint3> vertices;

        /// <summary>
        /// Stored only; the factories read their faceKind argument to decide whether to copy
        /// segments, triangles or both.
        /// </summary>
        [DataMember(Name = "fk")]
        private FaceKind faceKind;

        /// <summary>
        /// Becomes true once any coloured vertex or coloured face is added and is never reset to
        /// false.
        /// </summary>
        [DataMember(Name = "hcf")]
        private bool hasColoredFaces;

        /// <summary>
        /// Becomes true once any coloured segment is added and is never reset to false.
        /// </summary>
        [DataMember(Name = "hcw")]
        private bool hasColoredLineSegments;

        /// <summary>
        /// Becomes true once a vertex implementing IContainsNormal is added; HasNormals also
        /// requires a non-empty vertex list.
        /// </summary>
        [DataMember(Name = "hn")]
        private bool hasNormals;

        /// <summary>
        /// Null means not determined; the value is whatever was assigned and is not recomputed when
        /// the geometry changes.
        /// </summary>
        [DataMember(Name = "sc")]
        private bool? isSurfaceClosed;

        /// <summary>
        /// Starts with empty lists in XYZ space, with all flags false and the closure state null.
        /// </summary>
        public Solid()
            : base(DimensionKind.XYZ)
        {
            this.faces = new List<IndexedTriangle>();
            this.lineSegments = new List<IndexedLineSegment>();
            this.vertices = new List<IPoint3>();
        }

        public int FaceCapacity
        {
            get => this.faces.Capacity;

            set
            {
                // Zero and negative values are ignored. A positive value below the current count
                // still reaches List.Capacity, which throws ArgumentOutOfRangeException.
                if (value > 0)
                    this.faces.Capacity = value;
            }
        }

        public int FaceCount => this.faces.Count;

        public FaceKind FaceKind
        {
            get => this.faceKind;

            set => this.faceKind = value;
        }

        public IList<IndexedTriangle> Faces => this.faces;

        /// <summary>
        /// False for an empty solid even if normal-carrying vertices were once flagged.
        /// </summary>
        public bool HasNormals => this.hasNormals && this.vertices.Count > 0;

        /// <summary>
        /// Assigned by the factories as true; CheckIsSurfaceClosed computes a value but does not
        /// store it here.
        /// </summary>
        public bool? IsSurfaceClosed
        {
            get => this.isSurfaceClosed;

            set => this.isSurfaceClosed = value;
        }

        public IList<IndexedLineSegment> LineSegments => this.lineSegments;

        public int VertexCapacity
        {
            get => this.vertices.Capacity;

            set
            {
                if (value > 0)
                    this.vertices.Capacity = value;
            }
        }

        public int VertexCount => this.vertices.Count;

        public IList<IPoint3> Vertices => this.vertices;

        public int WireframeCapacity
        {
            get => this.lineSegments.Capacity;

            set
            {
                if (value > 0)
                    this.lineSegments.Capacity = value;
            }
        }

        public int WireframeCount => this.lineSegments.Count;

        /// <summary>
        /// Returns null when there are no vertices or no faces. Otherwise it returns true only if
        /// every edge, after vertices within maximumError are merged, occurs more than once across
        /// all triangles. Two triangles sharing one edge give four edges that occur once and one
        /// that occurs twice, so the result is false.
        /// </summary>
        public static bool? CheckIsSurfaceClosed(ISolid solid, double maximumError)
        {
            if (solid == null)
                throw new ArgumentNullException(nameof(solid));

            if (solid.GetVertexCount() == 0 || solid.GetFaceCount() == 0)
                return null;

            // vertexMapping[k] is the welded id of vertex k. The kd-tree returns an existing id
            // for a point within maximumError, or stores the next id, which is its current Count:
            // 0, 1, 2 and so on.
            var vertexMapping = new int[solid.GetVertexCount()];
            var uniqueVertices = new Point3KdTree<int>(maximumError);
            var offset = 0;
            foreach (var vertex in solid.GetVertices())
            {
                vertexMapping[offset++] = uniqueVertices.GetOrAdd(vertex, (_) => uniqueVertices.Count);
            }

            // Each triangle adds its three edges A-B, B-C and C-A in welded ids, so nearly
            // coincident duplicate vertices count as one endpoint. A face index outside the vertex
            // list throws here.
            var lineSegments = new List<IndexedLineSegment>(solid.GetFaceCount() * 3);
            foreach (var face in solid.GetFaces())
            {
                lineSegments.Add(new IndexedLineSegment(vertexMapping[face.A], vertexMapping[face.B]));
                lineSegments.Add(new IndexedLineSegment(vertexMapping[face.B], vertexMapping[face.C]));
                lineSegments.Add(new IndexedLineSegment(vertexMapping[face.C], vertexMapping[face.A]));
            }

            // Edges are grouped with IndexedLineSegment.SymmetricComparer, and any group holding a
            // single edge makes the result false.
            return lineSegments.GroupBy(
                                   (lineSegment) => lineSegment,
                                   new IndexedLineSegment.SymmetricComparer())
                               .All((g) => g.Count() > 1);
        }

        /// <summary>
        /// The box, cylinder, sphere and half-turn sphere factories hand off to the nested template
        /// classes below.
        /// </summary>
        public static Solid CreateBox(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider) => Box.Create(faceKind, nodeProvider);

        public static Solid CreateCylinder(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider) => Cylinder.Create(faceKind, nodeProvider);

        /// <summary>
        /// Create a solid from the specified mesh.
        /// </summary>
        /// <param name="mesh">the source mesh</param>
        /// <returns>a new solid containing the mesh's data</returns>
        public static Solid CreateFromMesh(IMesh mesh)
        {
            if (mesh == null)
                throw new ArgumentNullException(nameof(mesh));

            var solid = new Solid();

            // The new solid is empty, so the mesh's face and segment indices stay valid unshifted.
            // Faces and wireframe are copied only if the mesh implements the matching interface.
            mesh.GetVertices().ForEach((v) => solid.Add(v));

            if (mesh is IContainsIndexedFaces meshWithFaces)
                meshWithFaces.GetFaces().ForEach((f) => solid.Add(f));

            if (mesh is IContainsIndexedWireframe meshWithWireframe)
                meshWithWireframe.GetWireframe().ForEach((s) => solid.Add(s));

            return solid;
        }

        public static Solid CreateSphere(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider) => Sphere.Create(faceKind, nodeProvider);

        public static Solid CreateUpperHalfSphere(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider) => UpperHalfSphere.Create(faceKind, nodeProvider);

        /// <inheritdoc />
        public void Add(IPoint3 vertex)
        {
            if (vertex == null)
                throw new ArgumentNullException(nameof(vertex));

            // hasColoredFaces is guarded by a lock on faces because the parallel bulk Add runs
            // vertex and face loops on different tasks that both write this flag. A coloured
            // vertex also sets the colored-faces flag.
            lock (this.faces)
                this.hasColoredFaces = this.hasColoredFaces || vertex is IColored;
            this.hasNormals = this.hasNormals || vertex is IContainsNormal;
            this.vertices.Add(vertex);
        }

        public void Add(
            IEnumerable<IPoint3> vertices,
            IEnumerable<IndexedTriangle> faces,
            int indexOffset = 0)
        {
            if (vertices == null)
                throw new ArgumentNullException(nameof(vertices));

            if (faces == null)
                throw new ArgumentNullException(nameof(faces));

            // The count is captured before the vertex task starts, so every face is shifted by the
            // same amount. With 10 stored vertices and indexOffset 4, a source face (4,5,6)
            // becomes (10,11,12).
            var vertexCount = this.vertices.Count;
            // The vertex loop and the face loop run concurrently, each filling its own list; faces
            // are shifted arithmetically and do not wait for their vertices.
            Parallel.Invoke(
                () => {
                          foreach (var vertex in vertices)
                          {
                              this.Add(vertex);
                          }
                      },
                () => {
                          foreach (var face in faces)
                          {
                              this.Add(face, vertexCount - indexOffset);
                          }
                      });
        }

        /// <summary>
        /// Same as the face overload, but for segments: vertices and segments are appended
        /// concurrently, and segments are shifted by the vertex count taken beforehand minus
        /// indexOffset.
        /// </summary>
        public void Add(
            IEnumerable<IPoint3> vertices,
            IEnumerable<IndexedLineSegment> lineSegments,
            int indexOffset = 0)
        {
            if (vertices == null)
                throw new ArgumentNullException(nameof(vertices));

            if (lineSegments == null)
                throw new ArgumentNullException(nameof(lineSegments));

            var vertexCount = this.vertices.Count;
            Parallel.Invoke(
                () => {
                          foreach (var vertex in vertices)
                          {
                              this.Add(vertex);
                          }
                      },
                () => {
                          foreach (var lineSegment in lineSegments)
                          {
                              this.Add(lineSegment, vertexCount - indexOffset);
                          }
                      });
        }

        /// <summary>
        /// Appends vertices, faces and wireframe on three parallel tasks, shifting both faces and
        /// segments by the same amount taken from the vertex count before adding.
        /// </summary>
        public void Add(
            IEnumerable<IPoint3> vertices,
            IEnumerable<IndexedTriangle> faces,
            IEnumerable<IndexedLineSegment> wireframe,
            int indexOffset = 0)
        {
            if (vertices == null)
                throw new ArgumentNullException(nameof(vertices));

            if (faces == null)
                throw new ArgumentNullException(nameof(faces));

            if (wireframe == null)
                throw new ArgumentNullException(nameof(wireframe));

            var vertexCount = this.vertices.Count;
            Parallel.Invoke(
                () => {
                          foreach (var vertex in vertices)
                          {
                              this.Add(vertex);
                          }
                      },
                () => {
                          foreach (var face in faces)
                          {
                              this.Add(face, vertexCount - indexOffset);
                          }
                      },
                () => {
                          foreach (var lineSegment in wireframe)
                          {
                              this.Add(lineSegment, vertexCount - indexOffset);
                          }
                      });
        }

        public void Add(IndexedTriangle face, int indexOffset = 0)
        {
            if (face == null)
                throw new ArgumentNullException(nameof(face));

            // With no shift, the caller's triangle object itself is stored and is not copied.
            if (indexOffset == 0)
            {
                this.faces.Add(face);
                lock (this.faces)
                    this.hasColoredFaces = this.hasColoredFaces || face is IColored;
            }
            else
            {
                // A shifted copy is stored, and hasColors reports whether the copy carries colour
                // so that the flag can be raised.
                this.faces.Add(IndexedTriangle.FromIndexedTriangle(face, indexOffset, out var hasColors));
                lock (this.faces)
                    this.hasColoredFaces |= hasColors;
            }
        }

        public void Add(IndexedLineSegment lineSegment, int indexOffset = 0)
        {
            if (lineSegment == null)
                throw new ArgumentNullException(nameof(lineSegment));

            // Same pattern as for faces: an offset of zero stores the given segment object,
            // anything else stores a shifted copy. The colour flag here is updated without a lock.
            if (indexOffset == 0)
            {
                this.lineSegments.Add(lineSegment);
                this.hasColoredLineSegments = this.hasColoredLineSegments || lineSegment is IColored;
            }
            else
            {
                this.lineSegments.Add(IndexedLineSegment.FromIndexedLineSegment(lineSegment, indexOffset, out var hasColors));
                this.hasColoredLineSegments |= hasColors;
            }
        }

        public void CalculateNormals(MeshNormalCalculationMethod method)
        {
            // Only averaged normals are implemented; any other method throws.
            if (method != MeshNormalCalculationMethod.Averaged)
                throw new NotSupportedException();

            Mesh.CalculateAveragedNormals(this.faces, this.vertices, out var calculatedNormals);
            for (var pointIndex = 0; pointIndex < this.vertices.Count; pointIndex++)
            {
                // Each vertex is replaced by a Point3N built from its position and the averaged
                // normal at the same index, so vertex indices and face references are preserved.
                this.vertices[pointIndex] = new Point3N(this.vertices[pointIndex], calculatedNormals[pointIndex]);
            }
        }

        /// <inheritdoc />
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox) => existingBoundingBox.Merge(this.vertices);

        /// <inheritdoc />
        public override IEnumerable<IPoint3> GetConstructionVertices() => this.vertices;

        public IEnumerable<IndexedTriangle> GetFaces() => this.faces;

        public IEnumerable<LineSegment> GetLineSegments() => this.lineSegments.Select((f) => LineSegment.FromIndexedLineSegment(f, this.vertices));

        public IEnumerable<Triangle> GetTriangles() => this.GetFaces().Select((f) => Triangle.FromIndexedTriangle(f, this.vertices));

        public IEnumerable<IPoint3> GetVertices() => this.vertices;

        public IEnumerable<IndexedLineSegment> GetWireframe() => this.LineSegments;

        /// <inheritdoc />
        public override IShape RemovePoint(
            IPoint3 point,
            IEqualityComparer<IPoint3> equalityComparer)
        {
            if (point == null)
                return this;

            if (equalityComparer == null)
                throw new ArgumentNullException(nameof(equalityComparer));

            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // context.Add returning false means this solid is already registered in the context,
            // so it is not transformed a second time.
            if (context != null && !context.Add(this))
                return;

            // Vertices are changed in place; null entries left by a failed IShapeTransform pass
            // are skipped.
            foreach (var vertex in this.vertices.WhereNotNull())
                vertex.Transform(ref transform, context);
        }

        /// <inheritdoc />
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context != null && !context.Add(this))
                return true;

            // A vertex whose transform fails is set to null rather than removed, so the indices in
            // faces and segments keep pointing at the same slots. The result is true only if at
            // least three vertices are still defined; an already visited solid reports true.
            var numVerticesDefined = 0;
            for (var index = 0; index < this.vertices.Count; index++)
            {
                var vertex = this.vertices[index];
                if (vertex == null)
                    continue;

                if (vertex.Transform(shapeTransform, context))
                {
                    numVerticesDefined++;
                }
                else
                {
                    this.vertices[index] = null;
                }
            }

            return numVerticesDefined >= 3;
        }

        /// <summary>
        /// The explicit ISolid getters forward to the matching properties or fields.
        /// </summary>
        int ISolid.GetFaceCount() => this.FaceCount;

        FaceKind ISolid.GetFaceKind() => this.faceKind;

        bool ISolid.GetHasColoredFaces() => this.hasColoredFaces;

        bool ISolid.GetHasColoredLineSegments() => this.hasColoredLineSegments;

        bool ISolid.GetHasNormals() => this.HasNormals;

        bool? ISolid.GetIsSurfaceClosed() => this.IsSurfaceClosed;

        int ISolid.GetLineSegmentCount() => this.WireframeCount;

        int ISolid.GetVertexCount() => this.VertexCount;

        /// <inheritdoc />
        protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitSolid(this);

        /// <summary>
        /// Unit cube template centred on the origin. Each of the six sides gets its own four
        /// vertices carrying that side's normal, giving 24 vertices, 12 triangles and 24 segments.
        /// </summary>
        private static class Box
        {
            private static readonly int[] BackVertices = {7, 6, 5, 4};

            private static readonly int[] BottomVertices = {0, 3, 7, 4};

            /// <summary>
            /// Two triangles splitting one quad 0-1-2-3 along its 0-2 diagonal; each side reuses
            /// them with an offset of 4 per side.
            /// </summary>
            private static readonly IndexedTriangle[] FacesCW =
                {
                    new IndexedTriangle(0, 1, 2), new IndexedTriangle(2, 3, 0),
                };

            private static readonly int[] FrontVertices = {0, 1, 2, 3};

            private static readonly int[] LeftVertices = {5, 1, 0, 4};

            private static readonly int[] RightVertices = {2, 6, 7, 3};

            private static readonly Solid SolidBox;

            private static readonly int[] TopVertices = {1, 5, 6, 2};

            /// <summary>
            /// Corners at ±0.5 on every axis; the side arrays below list four of these corner
            /// indices in ring order.
            /// </summary>
            private static readonly Vector3D[] Vertices =
                {
                    new Vector3D(-0.5, -0.5, -0.5),
                    new Vector3D(-0.5, -0.5, 0.5),
                    new Vector3D(0.5, -0.5, 0.5),
                    new Vector3D(0.5, -0.5, -0.5),
                    new Vector3D(-0.5, 0.5, -0.5),
                    new Vector3D(-0.5, 0.5, 0.5),
                    new Vector3D(0.5, 0.5, 0.5),
                    new Vector3D(0.5, 0.5, -0.5),
                };

            /// <summary>
            /// Sides are added in the order front, back, top, bottom, left, right, so side k
            /// occupies vertices 4k to 4k+3. Segment (i, (i+1) % 4) shifted by 4k closes each
            /// side's ring, for example 3 to 0 becomes 7 to 4 for the back.
            /// </summary>
            static Box()
            {
                SolidBox = new Solid();

                FrontVertices.ForEach(
                    (n, i) => {
                                  SolidBox.Add(new Point3N(Vertices[n], -Vector3D.UnitY));
                                  SolidBox.Add(new IndexedLineSegment(i, (i + 1) % 4));
                              });
                BackVertices.ForEach(
                    (n, i) => {
                                  SolidBox.Add(new Point3N(Vertices[n], Vector3D.UnitY));
                                  SolidBox.Add(new IndexedLineSegment(i, (i + 1) % 4), 4);
                              });
                TopVertices.ForEach(
                    (n, i) => {
                                  SolidBox.Add(new Point3N(Vertices[n], Vector3D.UnitZ));
                                  SolidBox.Add(new IndexedLineSegment(i, (i + 1) % 4), 8);
                              });
                BottomVertices.ForEach(
                    (n, i) => {
                                  SolidBox.Add(new Point3N(Vertices[n], -Vector3D.UnitZ));
                                  SolidBox.Add(new IndexedLineSegment(i, (i + 1) % 4), 12);
                              });
                LeftVertices.ForEach(
                    (n, i) => {
                                  SolidBox.Add(new Point3N(Vertices[n], -Vector3D.UnitX));
                                  SolidBox.Add(new IndexedLineSegment(i, (i + 1) % 4), 16);
                              });
                RightVertices.ForEach(
                    (n, i) => {
                                  SolidBox.Add(new Point3N(Vertices[n], Vector3D.UnitX));
                                  SolidBox.Add(new IndexedLineSegment(i, (i + 1) % 4), 20);
                              });

                // Triangle offsets 0, 4, ..., 20 must match the order in which the sides' vertices
                // were added above.
                FacesCW.ForEach((f) => SolidBox.Add(f));
                FacesCW.ForEach((f) => SolidBox.Add(f, 4));
                FacesCW.ForEach((f) => SolidBox.Add(f, 8));
                FacesCW.ForEach((f) => SolidBox.Add(f, 12));
                FacesCW.ForEach((f) => SolidBox.Add(f, 16));
                FacesCW.ForEach((f) => SolidBox.Add(f, 20));
            }

            /// <summary>
            /// Copies the template into a new solid marked closed, sending every vertex through
            /// nodeProvider. The cast to Point3N holds because the template contains only Point3N
            /// vertices.
            /// </summary>
            internal static Solid Create(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider)
            {
                if (nodeProvider == null)
                    throw new ArgumentNullException(nameof(nodeProvider));

                var solid = new Solid { FaceKind = faceKind, IsSurfaceClosed = true };
                // Wireframe copies segments only, Solid copies triangles only, and any other kind
                // copies both. The new solid is empty, so indices need no shift and the template's
                // triangle and segment objects are stored as they are.
                if (faceKind == FaceKind.Wireframe)
                    solid.Add(SolidBox.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidBox.GetWireframe());
                else if (faceKind == FaceKind.Solid)
                    solid.Add(SolidBox.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidBox.GetFaces());
                else
                    solid.Add(SolidBox.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidBox.GetFaces(), SolidBox.GetWireframe());

                return solid;
            }
        }

        /// <summary>
        /// Sphere template of radius 0.5 with its poles on the Y axis: top pole at index 0, 15
        /// rings of 32 vertices, bottom pole at index 481, for 482 vertices and 960 triangles.
        /// </summary>
        private static class Sphere
        {
            private static readonly Solid SolidSphere;

            static Sphere()
            {
                SolidSphere = new Solid();
                var vertexOffset = 0;
                // Seventeen latitude steps, i from 0 to 16, of 11.25.Degrees() each. Y is
                // 0.5·cos(latitude) and the ring radius is 0.5·sin(latitude).
                for (double latitude = 0, i = 0; i <= 16; i++, latitude += 11.25.Degrees())
                {
                    var latitudeCos = 0.5 * System.Math.Cos(latitude);
                    var latitudeSin = 0.5 * System.Math.Sin(latitude);
                    // Rings 0 and 16 are the poles, one vertex each at (0, ±0.5, 0); vertexOffset
                    // advances by one past the top pole so that ring 1 starts at index 1.
                    if (i == 0 || i == 16)
                    {
                        SolidSphere.Add(new Point3N(latitudeSin, latitudeCos, 0, Vector3D.UnitZ));
                        if (i == 0)
                        {
                            // Spokes from the top pole to the 32 ring-1 vertices (indices 1 to
                            // 32), added before those vertices exist; only the indices matter.
                            for (var j = 0; j < 32; j++)
                                SolidSphere.Add(new IndexedLineSegment(vertexOffset, vertexOffset + 1 + j));
                        }
                        vertexOffset++;
                        continue;
                    }
                    
                    for (double longitude = 0, j = 0; j < 32; j++, longitude += 11.25.Degrees())
                    {
                        // 32 longitude steps of 11.25 degrees make a full turn. The UnitZ normal
                        // is provisional and is replaced by CalculateNormals at the end.
                        SolidSphere.Add(new Point3N(latitudeSin * System.Math.Cos(longitude), latitudeCos, latitudeSin * System.Math.Sin(longitude), Vector3D.UnitZ));
                        
                        // Upper half of the quad between this ring and the next: v[j], v[j+1] and
                        // the vertex below v[j]. On ring 15, vertexOffset + 32 is 449 + 32 = 481,
                        // the bottom pole.
                        SolidSphere.Add(new IndexedTriangle(vertexOffset + (int)j, vertexOffset + (int)((j + 1) % 32), i == 15 ? vertexOffset + 32 : vertexOffset + (int)j + 32));
                        // On the first ring (i == 1) the upper neighbour is the top pole at
                        // vertexOffset - 1; here vertexOffset on that ring is 1, so the pole
                        // index is 0, the pole entry's offset just before the ring.
                        SolidSphere.Add(new IndexedTriangle(vertexOffset + (int)j, i == 1 ? vertexOffset - 1 : vertexOffset + (int)((j + 1) % 32) - 32, vertexOffset + (int)((j + 1) % 32)));

                        // Each vertex gets a ring segment to its neighbour, with (j+1) % 32
                        // closing the ring, and a segment down to the next ring or, on ring 15, to
                        // the bottom pole.
                        SolidSphere.Add(new IndexedLineSegment(vertexOffset + (int)j, vertexOffset + (int)((j + 1) % 32)));
                        SolidSphere.Add(i == 15 ? new IndexedLineSegment(vertexOffset + (int)j, vertexOffset + 32) : new IndexedLineSegment(vertexOffset + (int)j, vertexOffset + (int)j + 32));
                    }
                    vertexOffset += 32;
                }

                // Replaces the provisional normals with normals averaged over the adjacent
                // triangles.
                SolidSphere.CalculateNormals(MeshNormalCalculationMethod.Averaged);
            }

            /// <summary>
            /// Same copy scheme as the box: vertices go through nodeProvider, and faceKind selects
            /// segments, triangles or both.
            /// </summary>
            internal static Solid Create(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider)
            {
                if (nodeProvider == null)
                    throw new ArgumentNullException(nameof(nodeProvider));

                var solid = new Solid { FaceKind = faceKind, IsSurfaceClosed = true };
                if (faceKind == FaceKind.Wireframe)
                    solid.Add(SolidSphere.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidSphere.GetWireframe());
                else if (faceKind == FaceKind.Solid)
                    solid.Add(SolidSphere.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidSphere.GetFaces());
                else
                    solid.Add(SolidSphere.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidSphere.GetFaces(), SolidSphere.GetWireframe());

                return solid;
            }
        }

        /// <summary>
        /// Same pole-to-pole layout as the sphere but with 16 vertices per ring at longitudes 0 to
        /// 168.75 degrees, so with latitudeSin ≥ 0 every vertex has z ≥ 0. Bottom pole index is 1 +
        /// 16·15 = 241.
        /// </summary>
        private static class UpperHalfSphere
        {
            private static readonly Solid SolidSphere;

            static UpperHalfSphere()
            {
                SolidSphere = new Solid();
                var vertexOffset = 0;
                for (double latitude = 0, i = 0; i <= 16; i++, latitude += 11.25.Degrees())
                {
                    var latitudeCos = 0.5 * System.Math.Cos(latitude);
                    var latitudeSin = 0.5 * System.Math.Sin(latitude);
                    if (i == 0 || i == 16)
                    {
                        SolidSphere.Add(new Point3N(latitudeSin, latitudeCos, 0, Vector3D.UnitZ));
                        if (i == 0)
                        {
                            // Top-pole spokes to the 16 ring-1 vertices, indices 1 to 16.
                            for (var j = 0; j < 16; j++)
                                SolidSphere.Add(new IndexedLineSegment(vertexOffset, vertexOffset + 1 + j));
                        }
                        vertexOffset++;
                        continue;
                    }
                    
                    // Sixteen steps cover longitudes 0 to 168.75; the (j+1) % 16 below connects
                    // the last vertex of each ring back to longitude 0.
                    for (double longitude = 0, j = 0; j < 16; j++, longitude += 11.25.Degrees())
                    {
                        SolidSphere.Add(new Point3N(latitudeSin * System.Math.Cos(longitude), latitudeCos, latitudeSin * System.Math.Sin(longitude), Vector3D.UnitZ));
                        
                        // As in the sphere with 16 instead of 32: on ring 15, 225 + 16 = 241 is
                        // the bottom pole, and on ring 1, vertexOffset - 1 = 0 is the top pole.
                        SolidSphere.Add(new IndexedTriangle(vertexOffset + (int)j, vertexOffset + (int)((j + 1) % 16), i == 15 ? vertexOffset + 16 : vertexOffset + (int)j + 16));
                        SolidSphere.Add(new IndexedTriangle(vertexOffset + (int)j, i == 1 ? vertexOffset - 1 : vertexOffset + (int)((j + 1) % 16) - 16, vertexOffset + (int)((j + 1) % 16)));

                        SolidSphere.Add(new IndexedLineSegment(vertexOffset + (int)j, vertexOffset + (int)((j + 1) % 16)));
                        SolidSphere.Add(i == 15 ? new IndexedLineSegment(vertexOffset + (int)j, vertexOffset + 16) : new IndexedLineSegment(vertexOffset + (int)j, vertexOffset + (int)j + 16));
                    }
                    // Ring i starts at 1 + 16·(i − 1), which the pole indices in the triangles
                    // above rely on.
                    vertexOffset += 16;
                }

                // The provisional UnitZ normals are replaced by averaged ones.
                SolidSphere.CalculateNormals(MeshNormalCalculationMethod.Averaged);
            }

            /// <summary>
            /// Same copy scheme as the other templates, with closure set to true.
            /// </summary>
            internal static Solid Create(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider)
            {
                if (nodeProvider == null)
                    throw new ArgumentNullException(nameof(nodeProvider));

                var solid = new Solid { FaceKind = faceKind, IsSurfaceClosed = true };
                if (faceKind == FaceKind.Wireframe)
                    solid.Add(SolidSphere.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidSphere.GetWireframe());
                else if (faceKind == FaceKind.Solid)
                    solid.Add(SolidSphere.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidSphere.GetFaces());
                else
                    solid.Add(SolidSphere.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidSphere.GetFaces(), SolidSphere.GetWireframe());

                return solid;
            }
        }

        /// <summary>
        /// Cylinder template of radius 0.5 along Z from z = 0.5 down to z = −0.5, built as two fan
        /// caps of 20 triangles each plus a 40-triangle side.
        /// </summary>
        private static class Cylinder
        {
            private static readonly Solid SolidCylinder;

            static Cylinder()
            {
                SolidCylinder = new Solid();

                // c is the top cap centre, height steps to the bottom cap, and uVector/vVector
                // span the rim circle of radius 0.5.
                var c = new Vector3D(0, 0, 0.5);
                var height = -Vector3D.UnitZ;
                var uVector = 0.5 * Vector3D.UnitX;
                var vVector = 0.5 * Vector3D.UnitY;

                // caps
                var vertexOffset = SolidCylinder.VertexCount;
                // Top cap: centre at index 0, then rim vertices 1 to 21 at t = k·π/10. Vertex 21
                // sits at 2π, the same position as vertex 1, and no triangle uses it.
                SolidCylinder.Add(new Point3N(c, Vector3D.UnitZ));
                double t = 0;
                SolidCylinder.Add(new Point3N(c + System.Math.Cos(t) * uVector + System.Math.Sin(t) * vVector, Vector3D.UnitZ));
                for (var i = 1; i <= 20; i++)
                {
                    t += System.Math.PI / 10;
                    SolidCylinder.Add(new Point3N(c + System.Math.Cos(t) * uVector + System.Math.Sin(t) * vVector, Vector3D.UnitZ));
                    // Fan triangle (0, i % 20 + 1, i); for i = 20 the wrap gives (0, 1, 20),
                    // closing the cap on vertex 1.
                    SolidCylinder.Add(new IndexedTriangle(vertexOffset, vertexOffset + i % 20 + 1, vertexOffset + i));
                }

                vertexOffset = SolidCylinder.VertexCount;
                // bottomNormal holds the bottom cap centre (0, 0, −0.5), not a direction; bottom
                // vertices are 22 to 43 with rim position k at 22 + k.
                var bottomNormal = c + height;
                SolidCylinder.Add(new Point3N(bottomNormal, -Vector3D.UnitZ));
                t = 0;
                SolidCylinder.Add(new Point3N(bottomNormal + System.Math.Cos(t) * uVector + System.Math.Sin(t) * vVector, -Vector3D.UnitZ));
                for (var i = 1; i <= 20; i++)
                {
                    t += System.Math.PI / 10;
                    SolidCylinder.Add(new Point3N(bottomNormal + System.Math.Cos(t) * uVector + System.Math.Sin(t) * vVector, -Vector3D.UnitZ));
                    // Winding (centre, i, next) is reversed relative to the top cap, since this
                    // cap faces −Z.
                    SolidCylinder.Add(new IndexedTriangle(vertexOffset, vertexOffset + i, vertexOffset + i % 20 + 1));
                }

                // Cap outlines come from Mesh.GetWireframe over the 40 cap triangles; the side is
                // added afterwards so that it does not contribute here.
                Mesh.GetWireframe(SolidCylinder.faces).ForEach((s) => SolidCylinder.Add(s));

                // offset = 40, the cap triangle count, so that the normal pass below can skip the
                // cap triangles.
                var offset = SolidCylinder.FaceCount;

                for (var i = 1; i <= 20; i++)
                {
                    // Side quad between top rim i and i % 20 + 1 and bottom rim 22 + i and 22 + i
                    // % 20 + 1; 2 + i + 20 is simply 22 + i. Each step adds one vertical segment.
                    SolidCylinder.Add(new IndexedTriangle(i, i % 20 + 1, 2 + i + 20));
                    SolidCylinder.Add(new IndexedTriangle(i % 20 + 1, 2 + i % 20 + 20 + 1, 2 + i + 20));
                    SolidCylinder.Add(new IndexedLineSegment(i, 2 + i + 20));
                }

                // Normals are averaged from the side triangles only and then written into every
                // vertex, replacing the ±UnitZ normals the cap vertices were given.
                Mesh.CalculateAveragedNormals(SolidCylinder.faces.Skip(offset), SolidCylinder.vertices, out var normals);
                for (var pointIndex = 0; pointIndex < SolidCylinder.vertices.Count; pointIndex++)
                {
                    SolidCylinder.vertices[pointIndex] = new Point3N(SolidCylinder.vertices[pointIndex], normals[pointIndex]);
                }
            }

            /// <summary>
            /// Same copy scheme as the other templates: nodeProvider maps each vertex, and faceKind
            /// picks the primitives to copy.
            /// </summary>
            internal static Solid Create(FaceKind faceKind, Func<Point3N, Point3N> nodeProvider)
            {
                if (nodeProvider == null)
                    throw new ArgumentNullException(nameof(nodeProvider));

                var solid = new Solid { FaceKind = faceKind, IsSurfaceClosed = true };
                if (faceKind == FaceKind.Wireframe)
                    solid.Add(SolidCylinder.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidCylinder.GetWireframe());
                else if (faceKind == FaceKind.Solid)
                    solid.Add(SolidCylinder.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidCylinder.GetFaces());
                else
                    solid.Add(SolidCylinder.GetVertices().Select((p) => nodeProvider((Point3N)p)), SolidCylinder.GetFaces(), SolidCylinder.GetWireframe());

                return solid;
            }
        }
    }
}
