namespace Alrinor.Sprout.Geometry.Shapes
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;

  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;

  /// <summary>
  ///   Represents a grid mesh.
  /// </summary>
  /// <remarks>
  ///   Every point (x,y) in a grid mesh have a corresponding point (x+sizeX, y) and (x, y+sizeY).
  ///   Exception, if the grid mesh is closed: At the edges of a closed grid, the grid mesh will wrap around, so every
  ///   point (x, y) in a closed grid on an edge will have corresponding points across the open edge (at 0 and at
  ///   sizeX - 1 or sizeY - 1 respectivly).
  /// </remarks>
  [Serializable]
  public class GridMesh : Mesh, IContainsIndexedFaces, IContainsVertices, IContainsIndexedWireframe
  {
    [DataMember(Name = "x")] private readonly int sizeX;

    [DataMember(Name = "y")] private readonly int sizeY;

    [DataMember(Name = "v")] private readonly List<IPoint3> vertices;

    [DataMember(Name = "cx")] private bool closedX;

    [DataMember(Name = "cy")] private bool closedY;

    [DataMember(Name = "n")] private List<Vector3D> normals;

    /// <summary>
    ///   Initializes a new instance of the <see cref="GridMesh" /> class.
    /// </summary>
    /// <param name="sizeX"> The size x. </param>
    /// <param name="sizeY"> The size y. </param>
    /// <param name="vertices"> The vertices. </param>
    /// <param name="dimension"> The dimension. </param>
    /// <exception cref="System.ArgumentException">
    /// </exception>
    public GridMesh(
      int sizeX, int sizeY, IEnumerable<IPoint3> vertices, DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      this.vertices = new List<IPoint3>();

      if (sizeX < 2) {
        throw new ArgumentException(@"sizeX must be at least 2");
      }

      if (sizeY < 2) {
        throw new ArgumentException(@"sizeY must be at least 2");
      }

      if (vertices == null) {
        throw new ArgumentNullException(@"vertices");
      }

      this.sizeX = sizeX;
      this.sizeY = sizeY;
      // Capacity is set before the vertices are added, so a correctly sized input never
      // reallocates the list.
      this.vertices.Capacity = sizeX * sizeY;

      foreach (IPoint3 p in vertices) {
        // Hack it into the constructor: Remember if the vertices class implements IContainsNormal
        HasNormals = HasNormals || p is IContainsNormal;
        this.vertices.Add(p);
      }

      // The count is checked after copying, so an enumerable of unknown length is only walked
      // once.
      if (this.vertices.Count != sizeX * sizeY) {
        throw new ArgumentException(@"vertices");
      }
    }

    /// <inheritdoc />
    public override int FaceCount
    {
      get
      {
        // Each cell contributes two triangles. A closed direction has as many cells as points, and
        // an open one has one fewer. Example: an open 3 by 4 grid gives 2 * 3 * 2 = 12 faces.
        int actualX = this.IsXClosed ? this.sizeX : this.sizeX - 1;
        int actualY = this.IsYClosed ? this.sizeY : this.sizeY - 1;
        return actualX * actualY * 2;
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this grid mesh is closed in the x-dimension.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is x closed; otherwise, <c>false</c>.
    /// </value>
    public bool IsXClosed
    {
      get
      {
        return this.closedX;
      }

      set
      {
        this.closedX = value;
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this grid mesh is closed in the y-dimension.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is y closed; otherwise, <c>false</c>.
    /// </value>
    public bool IsYClosed
    {
      get
      {
        return this.closedY;
      }

      set
      {
        this.closedY = value;
      }
    }

    /// <summary>
    ///   Gets the size of the grid in x.
    /// </summary>
    /// <value>
    ///   The size x.
    /// </value>
    public int SizeX
    {
      get
      {
        return this.sizeX;
      }
    }

    /// <summary>
    ///   Gets the size of the grid in y.
    /// </summary>
    /// <value>
    ///   The size y.
    /// </value>
    public int SizeY
    {
      get
      {
        return this.sizeY;
      }
    }

    /// <inheritdoc />
    public override int VertexCount
    {
      get
      {
        return this.vertices.Count;
      }
    }

    /// <inheritdoc />
    public IList<IPoint3> Vertices
    {
      get
      {
        return this.vertices;
      }
    }

    /// <inheritdoc />
    /// <exception cref="System.NotSupportedException" accessor="get">
    /// </exception>
    public override void CalculateNormals(MeshNormalCalculationMethod method)
    {
      switch (method) {
        case MeshNormalCalculationMethod.Automatic:
        case MeshNormalCalculationMethod.Averaged:
          {
            this.HasNormals = CalculateAveragedNormals(this.GetFaces(), this.vertices, out this.normals);
            this.NormalCalculationMethod = method;
            break;
          }
        default:
          throw new NotSupportedException();
      }
    }

    /// <inheritdoc />
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      existingBoundingBox.Merge(this.vertices);
    }

    /// <inheritdoc />
    public override double GetArea()
    {
      return this.GetArea(DimensionKind.XYH);
    }

    /// <inheritdoc />
    public override double GetArea(DimensionKind dimensionKind)
    {
      return
        this.GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
    }

    /// <inheritdoc />
    public override IEnumerable<IBoundary> GetBoundaries()
    {
      // The GridMesh has no open edges
      yield break;
    }

    /// <inheritdoc />
    public override IEnumerable<IPoint3> GetConstructionVertices()
    {
      return this.vertices;
    }

    /// <summary>
    ///   Returns the triangles needed to construct this mesh.
    /// </summary>
    /// <returns>
    ///   The triangles needed to construct this mesh.
    /// </returns>
    public IEnumerable<IndexedTriangle> GetFaces()
    {
      int actualX = this.IsXClosed ? this.sizeX : this.sizeX - 1;
      int actualY = this.IsYClosed ? this.sizeY : this.sizeY - 1;

      if (!this.IsXClosed && !this.IsYClosed) {
        int index = 0;
        for (int i = 0; i < actualX; i++) {
          for (int j = 0; j < actualY; j++, index++) {
            // Add bottomleft topright
            yield return new IndexedTriangle(index, index + 1, index + this.sizeY);

            // Add topleft bottomright
            yield return new IndexedTriangle(index + 1, index + this.sizeY, index + this.sizeY + 1);
          }

          // Skips the last vertex of each column, because it has no neighbour at j + 1. Without
          // this step the next column's triangles would start one vertex too early. With sizeY 4
          // and 3 triangle rows per column, index runs 0..2, is bumped to 4, then runs 4..6.
          index++;
        }
      }
      else {
        // A closed direction adds one extra row or column of cells whose far corner comes back to
        // 0 through ToVertexIndex. The cell layout and winding match the open branch, so both
        // branches produce the same triangles for the cells they share.
        for (int i = 0; i < actualX; i++) {
          for (int j = 0; j < actualY; j++) {
            // Add bottomleft topright
            yield return new IndexedTriangle(
              this.ToVertexIndex(i, j), this.ToVertexIndex(i, j + 1), this.ToVertexIndex(i + 1, j));
            // Add topleft bottomright
            yield return new IndexedTriangle(
              this.ToVertexIndex(i, j + 1), this.ToVertexIndex(i + 1, j), this.ToVertexIndex(i + 1, j + 1));
          }
        }
      }
    }

    /// <inheritdoc />
    public override bool GetHasColoredFaces()
    {
      return false;
    }

    /// <inheritdoc />
    public override IEnumerable<LineSegment> GetLineSegments()
    {
      // A closed direction walks one position past the end so the last column or row joins back to
      // the first. This mirrors the extra cells that GetFaces produces.
      int actualX = this.IsXClosed ? this.sizeX + 1 : this.sizeX;
      int actualY = this.IsYClosed ? this.sizeY + 1 : this.sizeY;

      int lastColumn = 0;
      int previousColumn = 0;
      // Keeps only two columns, the current one and the one before it, and alternates between them
      // through lastColumn. This holds memory to 2 * actualY no matter how large sizeX is.
      var columns = new IPoint3[2, actualY];

      for (int x = 0; x < actualX; x++) {
        for (int y = 0; y < actualY; y++) {
          IPoint3 p = this.vertices[this.ToVertexIndex(x, y)];

          columns[lastColumn, y] = p;

          // Skips segments whose two ends are equal, so duplicated or collapsed grid points
          // produce no zero-length edges.
          if (x > 0 && !Point3.AreEqual(columns[previousColumn, y], p)) {
            yield return new LineSegment(columns[previousColumn, y], p, DimensionKind.XYZ);
          }

          if (y > 0 && !Point3.AreEqual(columns[lastColumn, y - 1], p)) {
            yield return new LineSegment(columns[lastColumn, y - 1], p, DimensionKind.XYZ);
          }
        }

        previousColumn = lastColumn;
        lastColumn = (lastColumn + 1) % 2;
      }
    }

    /// <inheritdoc />
    public override MeshKind GetMeshKind()
    {
      return MeshKind.Quad;
    }

    /// <inheritdoc />
    /// <exception cref="System.NotSupportedException" />
    public override IList<Vector3D> GetNormals()
    {
      // Accepts either per-vertex or per-face normals. Any other count means the normals are
      // stale, for example after closing a direction changed FaceCount, and null is returned.
      if (this.normals == null || (this.normals.Count != this.VertexCount && this.normals.Count != this.FaceCount)) {
        return null;
      }

      return this.normals.AsReadOnly();
    }

    /// <inheritdoc />
    /// <exception cref="System.NotSupportedException" />
    public override IEnumerable<IndexedTriangle> GetNormalFaces()
    {
      // Normal faces only make sense for per-vertex normals. Per-face normals return null here.
      if (this.normals == null || this.normals.Count != this.VertexCount) {
        return null;
      }
      else {
        return this.GetFaces();
      }
    }

    /// <summary>
    ///   Returns the minimal length of the 2D closed curve used to build this mesh.
    /// </summary>
    /// <returns>
    ///   The minimal length of the 2D closed curve used to build this mesh.
    /// </returns>
    public override double GetPerimeter()
    {
      return this.GetPerimeter(DimensionKind.XYH);
    }

    /// <inheritdoc />
    public override double GetPerimeter(DimensionKind dimensionKind)
    {
      // A closed grid has no outline, so its perimeter is NaN rather than 0.
      if (this.IsXClosed || this.IsYClosed) {
        return double.NaN;
      }

      return this.GetConvexHullLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
    }

    /// <inheritdoc />
    public override IEnumerable<Triangle> GetTriangles()
    {
      return this.GetFaces().Select(f => Triangle.FromIndexedTriangle(f, this.vertices));
    }

    /// <inheritdoc />
    public override IEnumerable<IPoint3> GetVertices()
    {
      return this.vertices;
    }

    /// <summary>
    ///   Returns the line segments needed to construct this mesh.
    /// </summary>
    /// <returns>
    ///   The line segments needed to construct this mesh.
    /// </returns>
    public IEnumerable<IndexedLineSegment> GetWireframe()
    {
      int actualX = this.IsXClosed ? this.sizeX + 1 : this.sizeX;
      int actualY = this.IsYClosed ? this.sizeY + 1 : this.sizeY;

      int lastColumn = 0;
      int previousColumn = 0;
      var columns = new int[2, actualY];

      for (int x = 0; x < actualX; x++) {
        for (int y = 0; y < actualY; y++) {
          int index = this.ToVertexIndex(x, y);

          columns[lastColumn, y] = index;

          // Index equality can only happen through wrapping, for example when both ends of a seam
          // map to the same vertex. The check keeps degenerate self-edges out of the wireframe.
          if (x > 0 && columns[previousColumn, y] != index) {
            yield return new IndexedLineSegment(columns[previousColumn, y], index);
          }

          if (y > 0 && columns[lastColumn, y - 1] != index) {
            yield return new IndexedLineSegment(columns[lastColumn, y - 1], index);
          }
        }

        previousColumn = lastColumn;
        lastColumn = (lastColumn + 1) % 2;
      }
    }

    /// <inheritdoc />
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      if (point == null) {
        return this;
      }

      if (equalityComparer == null) {
        throw new ArgumentNullException("equalityComparer");
      }

      // If not contained in mesh, skip
      if (!this.GetConstructionVertices().Contains(point, equalityComparer)) {
        return this;
      }

      // Convert to tinmesh
      var targetMesh = new TinMesh(this.Dimension);

      // Copy all faces that does not contain point
      foreach (Triangle t in
        this.GetTriangles().WhereNot(t => t.GetVertices().Contains(point, equalityComparer))) {
        targetMesh.Add(t);
      }

      return targetMesh;
    }

    /// <inheritdoc />
    /// <exception cref="System.NotSupportedException">
    /// </exception>
    public override void Transform(ref Matrix4D transform, TransformationContext context)
    {
      // Adding the shape to the context guards against transforming the same shape twice when it
      // is reached more than once.
      if (context == null || context.Add(this)) {
        foreach (IPoint3 p in this.vertices.WhereNotNull()) {
          p.Transform(ref transform, context);
        }
      }
    }

    /// <inheritdoc />
    public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
      if (context == null || context.Add(this)) {
        int nonNullVertexCount = 0;

        for (int i = 0; i < this.vertices.Count; i++) {
          var p = this.vertices[i];

          if (p == null) {
            continue;
          }

          if (p.Transform(shapeTransform, context)) {
            nonNullVertexCount++;
          }
          else {
            // Remove point
            this.vertices[i] = null;
          }
        }

        // Destroy shape if fewer than three vertices remain
        return nonNullVertexCount >= 3;
      }

      // A shape already handled in this context is reported as still valid.
      return true;
    }

    /// <inheritdoc />
    protected internal override Shape Accept(ShapeVisitor visitor)
    {
      return visitor.VisitGridMesh(this);
    }

    /// <inheritdoc />
    protected override IEnumerable<LineSegment> GetConvexHullLineSegments()
    {
      // If it is closed in either direction, then the convex hull is empty
      if (this.IsXClosed || this.IsYClosed) {
        return Enumerable.Empty<LineSegment>();
      }

      int xMax = this.sizeX - 1;
      int yMax = this.sizeY - 1;
      // Sized for the whole outline. The four loops add 2 * sizeX + 2 * sizeY - 4 points, since
      // each corner is added only once.
      var points = new List<IPoint3>(2 * this.sizeX + 2 * this.sizeY);

      // left edge
      for (int y = 0; y <= yMax; ++y) {
        points.Add(this.vertices[this.ToVertexIndex(0, y)]);
      }

      // top edge
      for (int x = 1; x <= xMax; x++) {
        points.Add(this.vertices[this.ToVertexIndex(x, yMax)]);
      }

      // right edge
      for (int y = yMax - 1; y >= 0; y--) {
        points.Add(this.vertices[this.ToVertexIndex(xMax, y)]);
      }

      // bottom edge
      for (int x = xMax - 1; x >= 1; x--) {
        points.Add(this.vertices[this.ToVertexIndex(x, 0)]);
      }

      return LineSegment.Sequence(points, this.GetDimension(), true);
    }

    /// <summary>
    /// Maps grid coordinates to a list index, with x selecting a run of sizeY vertices and y the
    /// offset inside that run. The modulo wraps x == sizeX and y == sizeY back to 0, which is how
    /// closed grids reach across the seam. Example with sizeX 3, sizeY 4: (2, 1) gives 2 * 4 + 1 =
    /// 9, and (3, 4) gives 0. Negative inputs are not wrapped.
    /// </summary>
    private int ToVertexIndex(int x, int y)
    {
      return (x % this.sizeX * this.sizeY) + (y % this.sizeY);
    }
  }
}
