namespace Alrinor.Sprout.Geometry {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Triangulation;
    using Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep;
    using Alrinor.Sprout.Geometry.Triangulation.Delaunay;
    using Alrinor.Sprout.Geometry.Evaluators;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geometry.Tessellator;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    /// <summary>
    /// Defines how a plane intersects a <see cref="IShape" />.
    /// </summary>
    public enum PlaneIntersectionKind
    {
        /// <summary>
        /// The plane intersects the front of the <see cref="IShape" />.
        /// </summary>
        Front = 0, 

        /// <summary>
        /// The plane intersects the back of the <see cref="IShape" />.
        /// </summary>
        Back = 1, 

        /// <summary>
        /// The plane intersects the shape.
        /// </summary>
        Intersecting = 2
    }

    /// <summary>
    /// Specifies whether to remove or retain scan points that are within an area of interest.
    /// </summary>
    public enum RegionFilterKind
    {
        /// <summary>
        /// No choice between keeping and removing points has been made. This is the enum's zero
        /// default.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Checking for inclusion in shape.
        /// </summary>
        Inside = 1,

        /// <summary>
        /// Checking for exclusion in shape.
        /// </summary>
        Outside = 2
    }
}
namespace Alrinor.Sprout.Geometry.Contracts {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Evaluators;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geometry.Tessellator;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Defines the kind of square, rectangle or bounding box billboard.
    /// </summary>
    public enum BillboardKind
    {
        /// <summary>
        /// No billboarding has been specified.
        /// </summary>
        None, 

        /// <summary>
        /// A cylindrical billboard.
        /// </summary>
        Cylindrical, 

        /// <summary>
        /// A spherical billboard.
        /// </summary>
        Spherical,

        // Name that 065 (Alrinor.Sprout.Data.Oda) uses.
        ParallelToScreenX
    }

    /// <summary>
    /// The types of boundary.
    /// </summary>
    public enum BoundaryKind
    {
        /// <summary>
        /// Unspecified boundary kind.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// The outer boundary. Lines rendered in default value, typically light blue.
        /// </summary>
        Outer, 

        /// <summary>
        /// The inner holes. Lines rendered in orange.
        /// </summary>
        Inner, 

        /// <summary>
        /// Lines rendered in red (warning).
        /// </summary>
        Void,

        /// <summary>
        /// A soft break line of a triangle mesh.
        /// </summary>
        SoftBreak,

        /// <summary>
        /// A hard break line of a triangle mesh.
        /// </summary>
        HardBreak,
        Hole = 1,
        Island = 2,
        Polyline = 3,
        Regular = 4
    }

    /// <summary>
    /// Defines what types of (native) geometry can make up a composite shape.
    /// </summary>
    public enum CompositeShapeKind
    {
        /// <summary>
        /// Not specified.
        /// </summary>
        Undefined, 

        /// <summary>
        /// <c>Body</c> composite shapes contain <see cref="ILineSegmentCollection" />s.
        /// </summary>
        Body, 

        /// <summary>
        /// <c>Region</c> composite shapes contain <see cref="IBoundary" />s.
        /// </summary>
        Region, 

        /// <summary>
        /// <c>Surface</c> composite shapes contain <see cref="IFace" />/<see cref="IContainsTriangles" /> geometry.
        /// </summary>
        Surface, 

        /// <summary>
        /// <c>Solid</c> composite shapes contain <see cref="ISolid" /> geometry.
        /// </summary>
        Solid, 

        /// <summary>
        /// <c>Block</c> composite shapes contain a <see cref="CompositeShape" />-like geometry in a local coordinate system.
        /// </summary>
        Block, 

        /// <summary>
        /// <c>BlockReference</c> composite shapes contain either <c>Block</c> or user-defined drawing primitives.
        /// </summary>
        BlockReference,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        PointCloud,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Box,
        // Names that 065 (Alrinor.Sprout.Data.Oda) uses.
        Group,
        Wireframe,
        // Names that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses.
        CombinedWithSharedVertices,
        CombinedWithoutSharedVertices,
        CombinedWithDefaultStyle,
        BoundedByCurves,
        BoundedBySurfaces
    }

    /// <summary>
    /// Defines the containment state for spatial queries and displaying out of bounds points.
    /// </summary>
    public enum ContainmentKind
    {
        /// <summary>
        ///        No containment.
        /// </summary>
        Disjoint = 0, 

        /// <summary>
        ///        Object was fully inside the entity that rendered.
        /// </summary>
        Contains, 

        /// <summary>
        ///        Object intersects the edge of some entity.
        /// </summary>
        Intersects
    }

    /// <summary>
    /// Defines the dimensions of a shape.
    /// </summary>
    public enum DimensionKind
    {
        /// <summary>
        /// Undefined is only to be used during object construction.
        /// </summary>
        Undefined = 0, 

        /// <summary>
        /// XY dimesion is used for 2D computations.
        /// </summary>
        XY = 1, 

        /// <summary>
        /// XYH dimension is used for 2D with distance computations.
        /// </summary>
        XYH = 2, 

        /// <summary>
        /// XYZ dimension is  full 3D dimension.
        /// </summary>
        XYZ = 3, 

        /// <summary>
        /// Z dimension is used for 1D computation along the Z axis only.
        /// </summary>
        Z = 4,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Vertical = 5,
        BelowSurface = 6,
        Linear = 7,
        MSL = 8,
        Mixed = 9,
        Relative = 10,
        Screen = 11,
        Free = 12,

        // Name that 081 (Alrinor.Sprout.Reporting) uses.
        Curve = 13,

        // Name that 070 (Alrinor.Sprout.Dom.Windows) uses.
        OneOrTwo = 14,
        // Name that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        DimensionGeneric = 15,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        OneD3 = 16,
        Static3d = 17,
        Surface = 18,
        ThreeD3 = 19,
        ThreeDimensional = 20,
        TwoD2 = 21,
        // Names that 109 (Alrinor.Sprout.Windows.Controls.GraphicalView) uses.
        Arc = 22,
        Point = 23,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        D3 = 24,
        Euclidean2D = 25,
        TwoD = 26,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Volume = 27,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Original = 28,
        ZFromGeometry = 29,
        OneAndAHalfD = 30,
        ThreeD = 31,
        D1 = 32,
        D2 = 33,
        One = 34,
        Position3DWithUncertainty = 35,
        Spatial3D = 36,
        Three = 37,
        Two = 38,
        Volumetric = 39,
        Full = 40,
        Height = 41,
        Horizontal = 42,
        HorizontalAndVertical = 43,
        Planar = 44,
        ThreeDimension = 45,
        Xyz = 46,
        Point3d = 47,
        Vector1d = 48,
        Vector2d = 49,
        Vector3d = 50,
        Dim3 = 51,
        Dimension3d = 52,
        OneD = 53,
        Plane = 54,
        Plane3D = 55,
        Planimetric = 56,
        Point2 = 57,
        Point3 = 58,
        Spatial = 59,
        TwoAndAHalf = 60,
        X = 61,
        Y = 62,
        _3D = 63,
        Xyzm = 64,
        Planimetry3D = 65,
        Dim3d = 66,
        Position0D = 67,
        Position1D = 68,
        Position2D = 69,
        Position3D = 70,
        D4 = 71,
        Point1D = 72,
        Point2D = 73,
        SpatialCurve = 74
    }

    /// <summary>
    /// Defines whether a face belongs to a wireframe object, a solid object, or is unspecified.
    /// </summary>
    public enum FaceKind
    {
        /// <summary>
        /// Face is unspecified.
        /// </summary>
        Undefined = 0, 

        /// <summary>
        /// Face is part of a '<see cref="ISolid" />' object (wireframe).
        /// </summary>
        Wireframe, 

        /// <summary>
        /// Face is part of a '<see cref="ISolid" />' object (solid).
        /// </summary>
        Solid,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Outer,
        Spherical,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Mesh_Surface,
        Mesh_TanDem,
        Terrains,
        Triangles
    }

    /// <summary>
    /// Specifies whether to align a shape at its left, middle or right.
    /// </summary>
    /// <remarks>Matching value names with System.Windows.TextAlignment, for code re-use with Graphics.MeasureString().</remarks>
    public enum HorizontalAlign
    {
        /// <summary>
        /// Align to left.
        /// </summary>
        Left = 0, 

        /// <summary>
        /// Align to middle.
        /// </summary>
        Middle = 1, 

        /// <summary>
        /// Align to right.
        /// </summary>
        Right = 2, 

        /// <summary>
        /// Align as in TaaF9.
        /// </summary>
        Aligned = 3, 

        /// <summary>
        /// Align as in Graphics.MeasureString().
        /// </summary>
        Center = 4, 

        /// <summary>
        /// Align as in TaaF9 from left-to-right or right-to-left.
        /// </summary>
        Fit = 5
    }

    /// <summary>
    /// Common interface for 2D boundaries used for 2D triangulation in the Geometry project.
    /// </summary>
    public interface IBoundary : 
        ICurve, IShape, IContainsLineSegments, IContainsVertices
    {
        /// <summary>
        /// Gets the kind of boundary this is (<see cref="BoundaryKind"/>).
        /// </summary>
        BoundaryKind BoundaryKind { get; }

        /// <summary>
        /// Gets the points which make up the boundary.
        /// </summary>
        /// <value>The points which make up the boundary.</value>
        IList<IPoint3> Points { get; }

        /// <summary>
        /// Checks whether a given <see cref="IPoint2" /> is within the 2D extents of the <see cref="IBoundary" />.
        /// </summary>
        /// <param name="point">The <see cref="IPoint2" /> to check.</param>
        /// <returns>
        /// True, if the boundary contains the specified point, false otherwise. 
        /// </returns>
        bool IsInside(IPoint2 point);
    }

    /// <summary>
    /// Interface for getting the indexed faces of the geometry.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Geometry.Contracts.IContainsVertices" />
    public interface IContainsIndexedFaces : 
        IContainsVertices
    {
        /// <summary>
        /// Returns the face indices, each describing direct indices (in the vertex array returned by GetVertices) forming a triangle.
        /// </summary>
        /// <returns>The face indices of the geometry.</returns>
        IEnumerable<IndexedTriangle> GetFaces();
    }

    /// <summary>
    /// Interface for getting the indexed wire frame geometry.
    /// </summary>
    public interface IContainsIndexedWireframe
    {
        /// <summary>
        /// Returns the line indices, each describing pairs of direct indices (in the vertex array returned by <see cref="GetVertices"/>) forming a line segment.
        /// </summary>
        /// <returns>The line indices of the geometry.</returns>
        IEnumerable<IndexedLineSegment> GetWireframe();
    }

    /// <summary>
    /// The interface for getting a set of connected line segments some kind.
    /// </summary>
    public interface IContainsLineSegments
    {
        /// <summary>
        /// Returns the line segments representing the wire frame of the shape.
        /// </summary>
        IEnumerable<LineSegment> GetLineSegments();
    }

    /// <summary>
    /// Interface to access normals of a shape.
    /// </summary>
    public interface IContainsNormal
    {
        /// <summary>
        /// Gets the normal of the item.
        /// </summary>
        /// <returns>The normal.</returns>
        Vector3D GetNormal();
    }

    /// <summary>
    /// Interface to access normals for each triangle of a <see cref="IShape"></see>.
    /// </summary>
    public interface IContainsNormals
    {
        /// <summary>
        /// Sets the type of the normal calculation method.
        /// </summary>
        /// <returns>The type of the normal calculation method.</returns>
        MeshNormalCalculationMethod EstablishNormalCalculationMethod();

        /// <summary>
        /// Gets the type of the normal calculation method.
        /// </summary>
        /// <returns>The type of the normal calculation method.</returns>
        MeshNormalCalculationMethod GetNormalCalculationMethod();

        /// <summary>
        /// Returns the planes' normals, accessible with the same indices as GetVertices.
        /// </summary>
        /// <returns>The planes' normals.</returns>
        IList<Vector3D> GetNormals();

        /// <summary>
        /// Provides face indices which are built on top of normals rather than the positions returned by GetVertices.
        /// </summary>
        /// <returns>The face indices of the normals.</returns> 
        IEnumerable<IndexedTriangle> GetNormalFaces();
    }

    /// <summary>
    /// Useful for point cloud shapes.
    /// </summary>
    public interface IContainsPointCloud
    {
        /// <summary>
        /// Gets the number of points.
        /// </summary>
        /// <value>The number of points.</value>
        long PointCount { get; }
    }

    /// <summary>
    /// Interface to get quad data.
    /// </summary>
    public interface IContainsQuads
    {
        /// <summary>
        /// Gets the quads.
        /// </summary>
        /// <returns>The quads.</returns>
        IEnumerable<Quad> GetQuads();
    }

    /// <summary>
    /// Useful for a drawing that intends to display shape geometry and the original shape.
    /// </summary>
    public interface IContainsShape
    {
        /// <summary>
        /// Gets the original shape.
        /// </summary>
        /// <value>The original shape.</value>
        IShape Shape { get; }
    }

    /// <summary>
    /// Interface for access to any styled (i.e. colored) shapes.
    /// </summary>
    public interface IContainsStyledShapes
    {
        /// <summary>
        /// Gets the styled shapes.
        /// </summary>
        /// <returns>The styled shapes.</returns>
        IEnumerable<StyledShape> GetStyledShapes();
    }
    /// <summary>
    /// Interface for access to the triangles of a shape.
    /// </summary>
    public interface IContainsTriangles
    {
        /// <summary>
        /// Gets the triangles.
        /// </summary>
        IEnumerable<Triangle> GetTriangles();
    }

    /// <summary>
    /// Interface to access all vertices of triangles or quad composite elements, irrespective of their color.
    /// </summary>
    public interface IContainsVertices
    {
        /// <summary>
        /// Gets the vertices. If the point is found in multiple parts of the shape, it may be returned more than once, in case of a point cloud some points may be skipped.
        /// </summary>
        /// <returns>An enumeration of all the vertices of shape</returns>
        IEnumerable<IPoint3> GetVertices();
    }

    /// <summary>
    /// Common interface for different types of curves used across the Geometry libraries.
    /// </summary>
    public interface ICurve : 
        IShape, IContainsLineSegments, IContainsVertices
    {
        /// <summary>
        /// Gets a value indicating whether the curve object is closed (as opposed to open ended).
        /// </summary>
        /// <value>
        /// <c>true</c> if the curve object is closed; otherwise, <c>false</c>.
        /// </value>
        bool IsClosed { get; }

        /// <summary>
        /// Gets the end <see cref="IPoint3" /> of the curve.
        /// </summary>
        /// <returns>The end <see cref="IPoint3" /> of the curve.</returns>
        IPoint3 GetEndPoint();

        /// <summary>
        /// Gets the full length of the curve based on the shape's dimension.
        /// </summary>
        /// <returns>
        /// Full length of the curve, defined based on the shape's dimension.
        /// </returns>
        double GetLength();

        /// <summary>
        /// Gets the full length of the curve in the specified <see cref="DimensionKind" />.
        /// </summary>
        /// <param name="dimensionKind">The dimension.</param>
        /// <returns>Full length of the curve.</returns>
        double GetLength(DimensionKind dimensionKind);

        /// <summary>
        /// Returns the list of offsets from the start point to each point.
        /// </summary>
        /// <returns>The offsets or an empty sequence, but never null.</returns>
        IEnumerable<Vector3D> GetOffsets();

        /// <summary>
        /// Gets the position at a specified length.
        /// </summary>
        /// <param name="length">The length from the start point.</param>
        /// <returns>The position at the specified length, based on the shape's dimension.</returns>
        IPoint3 GetPointAtLength(double length);

        /// <summary>
        /// Gets the <see cref="IPoint3" /> at the specified length.
        /// </summary>
        /// <param name="length">The length from the start.</param>
        /// <param name="dimensionKind">The dimension of the coordinate.</param>
        /// <returns>The position at the specified length.</returns>
        IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind);

        /// <summary>
        /// Gets the <see cref="IPoint3" /> at the specified length.
        /// </summary>
        /// <param name="length">The length from the start.</param>
        /// <param name="dimensionKind">The dimension of the coordinate.</param>
        /// <param name="tangent">The tangent.</param>
        /// <returns>The position at the tangent position.</returns>
        IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent);

        /// <summary>
        /// Gets the start point.
        /// </summary>
        /// <returns>the start <see cref="IPoint3" /> of the curve.</returns>
        IPoint3 GetStartPoint();

        /// <summary>
        /// Gets the tangent to the <see cref="ICurve" /> at a specified length.
        /// </summary>
        /// <param name="length">The specified length.</param>
        /// <returns>Tangent to the curve at a specified length.</returns>
        Vector3D GetTangentAtLength(double length);

        /// <summary>
        /// Gets the tangent to the <see cref="ICurve" /> at a specified length, and in the specified dimension.
        /// </summary>
        /// <param name="length">The specified length.</param>
        /// <param name="dimensionKind">The dimension.</param>
        /// <returns>Tangent to the curve at a specified length.</returns>
        Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind);

        /// <summary>
        /// Gets the tangent to the curve at the start point.
        /// </summary>
        /// <returns>Tangent to the curve at the start point.</returns>
        Vector3D GetTangentIn();

        /// <summary>
        /// Gets the tangent to the curve at the end point.
        /// </summary>
        /// <returns>Tangent to the curve at the end point.</returns>
        Vector3D GetTangentOut();

        /// <summary>
        /// Gets the reversed <see cref="ICurve" />.
        /// </summary>
        /// <returns>Reversed curve.</returns>
        ICurve GetReversed();
    }

    /// <summary>
    /// Interface to geometry that can be a 2D or 3D area entity.
    /// </summary>
    public interface IFace : 
        IShape, IContainsTriangles
    {
        /// <summary>
        /// Gets the area of the face.
        /// </summary>
        /// <returns>The area covered by the face.</returns>
        double GetArea();

        /// <summary>
        /// Gets the area of the face in the specified dimension.
        /// </summary>
        /// <param name="dimensionKind">The dimension.</param>
        /// <returns>The area covered by the face in the specified dimension.</returns>
        double GetArea(DimensionKind dimensionKind);

        /// <summary>
        /// Gets the perimeter of the face.
        /// </summary>
        /// <returns>The perimeter of the face.</returns>
        double GetPerimeter();

        /// <summary>
        /// Gets the perimeter of the face in the specified dimension.
        /// </summary>
        /// <param name="dimensionKind">The dimension.</param>
        /// <returns>The perimeter of the face in the specified dimension.</returns>
        double GetPerimeter(DimensionKind dimensionKind);

        /// <summary>
        /// Gets the boundaries.
        /// </summary>
        /// <returns>The boundaries.</returns>
        IEnumerable<IBoundary> GetBoundaries();

        /// <summary>
        /// Gets the <see cref="FaceKind" />.
        /// </summary>
        FaceKind GetFaceKind();
    }

    /// <summary>
    /// Common interface for support ray tracing.
    /// </summary>
    public interface IIntersectable
    {
        /// <summary>
        /// Gets the value indicates whether the object intersects with a ray or not, as well as the intersected part of the ray and the distance from the ray origin to the intersecting point if it has an intersection.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="distanceToRay">The distance.</param>
        /// <returns>
        /// The <see cref="System.Double"/>.
        /// </returns>
        double? Intersects(ref Ray3 ray, double tolerance, out double distanceToRay);
    }

    /// <summary>
    /// Common interface for a list of line segments supporting the index operator \[int\].
    /// </summary>
    public interface ILineSegmentCollection : IContainsLineSegments
    {
        /// <summary>
        /// Returns the number of line segments in a derived list.
        /// </summary>
        /// <value>The count.</value>
        int Count { get; }

        /// <summary>
        /// Allows access to each <see cref="LineSegment" /> via its index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The line segment at the specified index.</returns>
        LineSegment this[int index] { get; }
    }

    /// <summary>
    /// Common interface for meshes. A Mesh comprises vertices, faces and normals.
    /// </summary>
    public interface IMesh : 
        IFace, IShape, IContainsTriangles, IContainsVertices, IContainsLineSegments, IContainsNormals
    {
        /// <summary>
        /// Gets the number of faces making up the structure if each face is triangulated.
        /// </summary>
        /// <returns>The number of faces that make up the shape.</returns>
        /// <remarks>This value relates to the number of planar surfaces to be rendered independant to what will be rendered when this surface has been triangulated.</remarks>
        int GetFaceCount();

        /// <summary>
        /// Gets a value indicating whether faces are each associated with a color value.
        /// </summary>
        /// <returns><c>true</c> if faces have color; otherwise, <c>false</c>.</returns>
        bool GetHasColoredFaces();

        /// <summary>
        /// Gets a value indicating whether normals are available.
        /// </summary>
        /// <returns><c>true</c> if normals are available; otherwise, <c>false</c>.</returns>
        bool GetHasNormals();

        /// <summary>
        /// Gets the kind of mesh.
        /// </summary>
        /// <returns>The kind of mesh.</returns>
        MeshKind GetMeshKind();

        /// <summary>
        /// Gets the number of vertices.
        /// </summary>
        /// <returns>The number of vertices.</returns>
        int GetVertexCount();
    }

    /// <summary>
    /// Common interface for Octree model which can fit different scale data.
    /// </summary>
    /// <typeparam name="T">The type of octree.</typeparam>
    public interface IOctree<T> : 
        System.Collections.Generic.ICollection<T>, System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable, System.Collections.ICollection where T : IContainsShape
    {
        /// <summary>
        /// Add the range of items into the octree.
        /// </summary>
        /// <param name="items">The range of the items in IEnumerable.</param>
        void AddRange(IEnumerable<T> items);

        /// <summary>
        /// Returns the closest item to the given position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The closest item.</returns>
        T Closest(Vector3D position);

        /// <summary>
        /// Returns the closest items to the given position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="orderedByDistance">if set to <c>true</c> the result is ordered by distance.</param>
        /// <returns>The list of closest items.</returns>
        IEnumerable<T> Closest(Vector3D position, double tolerance, bool orderedByDistance);

        /// <summary>
        /// Contains the specified box.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="defaultZ">The default z. Defined in unit (meter).</param>
        /// <returns>All points inside the given axis aligned box.</returns>
        IEnumerable<T> Contains(AxisAlignedBox box, double defaultZ);

        /// <summary>
        /// Contains the specified frustum.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">The default z. Defined in unit (meter).</param>
        /// <returns>All points inside the given frustum.</returns>
        IEnumerable<T> Contains(Frustum frustum, double defaultZ);

        /// <summary>
        /// Intersections the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="tolerance">The tolerance in mm.</param>
        /// <returns>All items intersected with the given ray.</returns>
        IEnumerable<IntersectionResult<T>> Intersect(Ray3 ray, double? tolerance);

        /// <summary>
        /// Intersections the specified frustum.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">The default z. Defined in unit (meter).</param>
        /// <returns>All items intersected with the given frustum.</returns>
        IEnumerable<IntersectionResult<T>> Intersect(Frustum frustum, double defaultZ);

        /// <summary>
        /// Intersections the parallel.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="vertices">if set to <c>true</c> [vertices]; otherwise the lines are computed.</param>
        /// <param name="tolerance">The tolerance in mm.</param>
        /// <param name="action">The action.</param>
        void IntersectParallel(Ray3 ray, bool vertices, double? tolerance, Action<IntersectionResult<T>> action);

        /// <summary>
        /// Intersections the parallel.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="defaultZ">The default z. Defined in unit (meter).</param>
        /// <param name="action">The action.</param>
        void IntersectParallel(Frustum frustum, double defaultZ, Action<IntersectionResult<T>> action);
    }

    /// <summary>
    /// Common interface for access to 2D points.
    /// </summary>
    /// <remarks>
    /// Common interface for access to 2D points, supports some specialised operators derived from 2D points, such as using the '*' operator to perform convolution with a <see cref="IMatrix"/>.
    /// </remarks>
    public interface IPoint2 : IShape, System.IEquatable<IPoint2>, IIntersectable
    {
        /// <summary>
        /// Component that defines each individual dimension (0 value for x, 1 for y) of a 2D point (bypasses GetX() and GetY().
        /// </summary>
        /// <param name="index">- 0 for x, 1 for y.</param>
        /// <returns>The value of the specified index.</returns>
        double this[int index] { get;}

        /// <summary>
        /// Gets the value of the x coordinate as a double.
        /// </summary>
        /// <returns>The x-coordinate.</returns>
        double GetX(); 

        /// <summary>
        /// Gets the value of the y coordinate as a double.
        /// </summary>
        /// <returns>The y-coordinate.</returns>
        double GetY();
    }

    /// <summary>
    /// Common interface for access to 3D points.
    /// </summary>
    public interface IPoint3 : 
        IPoint2, IShape, System.IEquatable<IPoint2>, IIntersectable, System.IEquatable<IPoint3>
    {
        /// <summary>
        /// Gets the value of the Z coordinate.
        /// </summary>
        /// <returns>The z-coordinate.</returns>
        double GetZ();

        /// <summary>
        /// Clones the <c>IPoint3</c> and assigns new values.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <param name="z">The z-coordinate.</param>
        /// <param name="dimension">The dimension of the coordinate.</param>
        /// <returns>The cloned <c>IPoint3</c> with the new values.</returns>
        IPoint3 Clone(double x, double y, double z, DimensionKind dimension);
    }

    /// <summary>
    /// Common interface for shape-implementing objects
    /// </summary>
    public interface IShape
    {
        /// <summary>
        /// Extends the boundaries to contain a specified boundaing box.
        /// </summary>
        /// <param name="existingBoundingBox">The existing bounding box (boundary).</param>
        void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox);

        /// <summary>
        /// Gets a bounding box encompassing the vertices of the shape.
        /// </summary>
        /// <returns>A bounding box.</returns>
        AxisAlignedBox GetBoundingBox();

        /// <summary>
        /// Gets the dimension associated with the shape.
        /// </summary>
        /// <returns>
        /// A <see cref="DimensionKind" />.
        /// </returns>
        DimensionKind GetDimension();

        /// <summary>
        /// Transforms a shape in situ.
        /// </summary>
        /// <param name="transform">Transformation to apply.</param>
        void Transform(ref Matrix4D transform);

        /// <summary>
        /// Gets the vertices which define the underlying construction of the shape.
        /// </summary>
        /// <returns>An enumeration of the construction vertices if applicable for the shape</returns>
        IEnumerable<IPoint3> GetConstructionVertices();
        
        /// <summary>
        /// Removes a point from the list of construction points for the shape.
        /// </summary>
        /// <param name="point">The construction point to remove.</param>
        /// <param name="equalityComparer">The equality comparer to use when comparing points for equality.</param>
        /// <returns>A new instance of IShape that is the same is the original without the specified construction point or the original if the point provided was not found.</returns>
        IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer);

        /// <summary>
        /// Transforms a shape in situ.
        /// </summary>
        /// <param name="transform">Transformation to apply.</param>
        /// <param name="context">Which elements the transform should be applied to.</param>
        void Transform(ref Matrix4D transform, TransformationContext context);

        /// <summary>
        /// Transforms the shape in situ using the specified <see cref="IShapeTransform"/>. The given argument is used to transform all separate points of a shape.
        /// </summary>
        /// <param name="shapeTransform">Optional transformation to be transform all single points of a shape.</param>
        /// <returns><c>True</c> if the transform has succeeded, <c>False</c> otherwise. Usually failing transformations are caused by referencing shapes which cannot be transformed.</returns>
        bool Transform(IShapeTransform shapeTransform);

        /// <summary>
        /// Transforms the shape in situ using the specified <see cref="IShapeTransform"/>. The given argument is used to transform all separate points of a shape.
        /// </summary>
        /// <param name="shapeTransform">Optional transformation to be transform all single points of a shape.</param>
        /// <param name="context">Which elements the transform should be applied to.</param>
        /// <returns><c>True</c> if the transform has succeeded, <c>False</c> otherwise. Usually failing transformations are caused by referencing shapes which cannot be transformed.</returns>
        bool Transform(IShapeTransform shapeTransform, TransformationContext context);
    
        /// <summary>
        /// Triggers a re-construction of the shape using the available construction points 
        /// if the shape allows it.
        /// </summary>
        /// <returns>True if the re-construction was executed, false otherwise.</returns>
        bool ReConstruct();
    }

    /// <summary>
    /// Common interface for evaluators.
    /// </summary>
    public interface IShapeEvaluator
    {
        /// <summary>
        /// Gets the number of points to be computed.
        /// </summary>
        /// <value>The point count.</value>
        int PointCount { get; }

        /// <summary>
        /// Gets or sets the smoothness. 0.0 is the roughest and 1.0 is the smoothest.
        /// </summary>
        /// <value>The smoothness.</value>
        double Smoothness { get; set; }

        /// <summary>
        /// Evaluates the specified point.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="point">The point.</param>
        void Evaluate(double parameter, out Vector3D point);

        /// <summary>
        /// Evaluates the specified points.
        /// </summary>
        /// <returns>An enumeration of all calculated points</returns>
        IEnumerable<IPoint3> Evaluate();

        /// <summary>
        /// Evaluates the specified points.
        /// </summary>
        /// <param name="points">A container of points to which to add all calculated points</param>
        void Evaluate(ICollection<IPoint3> points);
    }

    /// <summary>
    /// Common interface for jobs that transform all separate point of a shape.
    /// </summary>
    public interface IShapeTransform
    {
        /// <summary>
        /// Transformers the specified shape's point.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="vertex">The vertex.</param>
        /// <returns><c>True</c> when the vertex was transformed, <c>False</c> otherwise.</returns>
        bool Transform(IShape shape, IPoint3 vertex);

        /// <summary>
        /// Transformers the specified shape's normal.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="vertex">The vertex.</param>
        /// <returns><c>True</c> if the normal was transformed, <c>False</c> otherwise.</returns>
        bool TransformNormal(IShape shape, ref Vector3D vertex);

        /// <summary>
        /// Gets a value indicating whether the target coordinate system is a local grid or undefined, so that
        /// the vertices stay as they are.
        /// </summary>
        bool IsLocalGridOrUndefined { get; }
    }

    /// <summary>
    /// Common interface for all istances of the 'Solid' tool.
    /// </summary>
    public interface ISolid : 
        IShape, IContainsLineSegments, IContainsIndexedWireframe, IContainsIndexedFaces, IContainsVertices, IContainsTriangles
    {
        /// <summary>
        /// Gets the <see cref="FaceKind" />.
        /// </summary>
        /// <returns>The SolidFaceKind.</returns>
        FaceKind GetFaceKind();

        /// <summary>
        /// Gets the number of faces making up the shape.
        /// </summary>
        /// <returns>The number of faces.</returns>
        int GetFaceCount();

        /// <summary>
        /// Gets the number of line segments.
        /// </summary>
        /// <returns>The number of line segments.</returns>
        int GetLineSegmentCount();

        /// <summary>
        /// Gets the number of vertices.
        /// </summary>
        /// <returns>The number of vertices.</returns>
        int GetVertexCount();

        /// <summary>
        /// Gets a value indicating whether normals are available.
        /// </summary>
        /// <returns><c>true</c> if normals are available; otherwise, <c>false</c>.</returns>
        bool GetHasNormals();

        /// <summary>
        /// Gets a value indicating whether the shape's surface is closed (null if unknown).
        /// </summary>
        /// <returns><c>true</c> if the surface is closed; otherwise, <c>false</c> or null.</returns>
        bool? GetIsSurfaceClosed();

        /// <summary>
        /// Gets a value indicating whether faces are each associated with a color value.
        /// </summary>
        /// <returns><c>true</c> if faces have color; otherwise, <c>false</c>.</returns>
        bool GetHasColoredFaces();

        /// <summary>
        /// Gets a value indicating whether line segments are each associated with a color value.
        /// </summary>
        /// <returns><c>true</c> if line segments have color; otherwise, <c>false</c>.</returns>
        bool GetHasColoredLineSegments();
    }

    /// <summary>
    /// Indicates which type of interpolation algorithm to apply to split a contour into a given number of evenly spaced points.
    /// <seealso cref="Alrinor.Sprout.Geometry.Contracts.ICurve" />.
    /// </summary>
    public enum InterpolationKind
    {
        /// <summary>
        /// Uses typical Hermite Interpolation caluclation.
        /// </summary>
        Hermite = 0, 

        /// <summary>
        /// Uses NURBS Interpolation. Splits the curve up by a specified amount. NOTE: Ignores the amount passed to the forumla and instead uses the point count of the curve to generated the spline.
        /// </summary>
        NURBS, 

        /// <summary>
        /// Uses Akima Interpolation.
        /// </summary>
        Akima, 

        /// <summary>
        /// Uses Catmull-Rom Interpolation.
        /// </summary>
        CatmullRom, 

        /// <summary>
        /// Uses on the cubic equation to interpolate the curve.
        /// </summary>
        Cubic,

        // Name that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses: the points are joined by straight segments.
        ControlPolygon,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        None,
        CubicParabola = 1,
        Straight = 2,
        Polyline = 3
    }

    /// <summary>
    /// Defines the mesh kind.
    /// </summary>
    public enum MeshKind
    {
        /// <summary>
        /// A triangular faced mesh (the conventional mesh).
        /// </summary>
        Triangle, 

        /// <summary>
        /// A quad faced mesh.
        /// </summary>
        Quad
    }

    /// <summary>
    /// Instructs the way in which the normals of a mesh should be calculated.
    /// </summary>
    public enum MeshNormalCalculationMethod
    {
        /// <summary>
        /// There is no information yet about the way normals should be calculated.
        /// </summary>
        Undefined, 

        /// <summary>
        /// Based in the indeces given by <see cref="IContainsIndexedFaces" />.
        /// </summary>
        Automatic, 

        /// <summary>
        /// Based in the indeces returned getting face indeces from <see cref="IContainsIndexedFaces" />.
        /// </summary>
        Edged, 

        /// <summary>
        /// Interpolates the normals of the mesh.
        /// </summary>
        Averaged,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Plane,

        // Name that 056 (Alrinor.Sprout.Data.ShapeFile) uses for imported multipatch solids.
        PreferPlanarity,

        // Name that 136 (Alrinor.Sprout.Data.Gml) uses for file geodatabase multipatch solids: one normal per triangle.
        PerTriangle,

        // Name that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses: face normals weighted by face area and corner angle.
        FaceAreaAndAngle,
        AreaWeighted,
        Smooth,
        Vertex,
        Vertical
    }

    /// <summary>
    /// Defines a point of interest for parametric curve approximations in Taaf9.
    /// </summary>
    public enum PointOfInterest
    {
        /// <summary>
        /// Unkown setting.
        /// </summary>
        Unknown, 

        /// <summary>
        /// The start point of an arc-like structure.
        /// </summary>
        POB, 

        /// <summary>
        /// The midpoint of a spiraling structure (mostly defined as curvature (point of circle)).
        /// </summary>
        PC, 

        /// <summary>
        /// The start point of a spiraling structure (mostly defined as ST (point of spiraling)).
        /// </summary>
        PT, 

        /// <summary>
        /// The intersecting point of two tangents.
        /// </summary>
        PI, 

        /// <summary>
        /// The connection between a line element to a spiraling element.
        /// </summary>
        TS, 

        /// <summary>
        /// The connection between two spiraling elements.
        /// </summary>
        SC, 

        /// <summary>
        /// The connection between a spiraling element to a line element.
        /// </summary>
        CS, 

        /// <summary>
        /// The connection between a spiraling to a spiraling structure.
        /// </summary>
        ST, 

        /// <summary>
        /// The connection between reverse spiraling structures.
        /// </summary>
        SS, 

        /// <summary>
        /// The connection from spiraling structures to circling structures.
        /// </summary>
        CC, 

        /// <summary>
        /// The bridge between different circle types.
        /// </summary>
        RC, 

        /// <summary>
        /// The extreme point at the top of a vertical parabola.
        /// </summary>
        RP, 

        /// <summary>
        /// The higher point of a vertical or decreasing parabola.
        /// </summary>
        HP, 

        /// <summary>
        /// The lowest point of a vertical or increasing parabola.
        /// </summary>
        LP, 

        /// <summary>
        /// The end point of an arc-likea structure.
        /// </summary>
        POE
    }

    /// <summary>
    /// Instructs as to what kind of symbol is to be constructed and drawn.
    /// </summary>
    public enum SymbolKind
    {
        /// <summary>
        /// Defines a cross symbol.
        /// </summary>
        Cross, 

        /// <summary>
        ///        (Default value) defines a square symbol.
        /// </summary>
        Point, 

        /// <summary>
        /// Defines a square symbol split in four quadrants.
        /// </summary>
        CrossHair,

        /// <summary>
        /// Defines a minus sign symbol.
        /// </summary>
        MinusSign,

        /// <summary>
        /// Defines an X sign symbol.
        /// </summary>
        XSign,

        /// <summary>
        /// Defines a plus sign symbol.
        /// </summary>
        PlusSign
    }

    /// <summary>
    /// An enum that describes how the text fill should be drawn in a 3D Graphics context.
    /// </summary>
    public enum TextStyle
    {
        /// <summary>
        /// Draws only outline of the text.
        /// </summary>
        Outlined, 

        /// <summary>
        /// Renders the text with solid color.
        /// </summary>
        Filled
    }

    /// <summary>
    /// Specifies whether to align a shape at its base, middle or top.
    /// </summary>
    /// <remarks>Matching value names with System.Windows.TextAlignment, for code re-use with Graphics.MeasureString().</remarks>
    public enum VerticalAlign
    {
        /// <summary>
        /// Align to base.
        /// </summary>
        Base = 0, 

        /// <summary>
        /// Align to top.
        /// </summary>
        Top = 1, 

        /// <summary>
        /// Align to middle.
        /// </summary>
        Middle = 2, 

        /// <summary>
        /// Align to bottom.
        /// </summary>
        Bottom = 3,

        // Names that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses (font ascent and descent lines).
        ascent = 4,
        descent = 5
    }
}
namespace Alrinor.Sprout.Geometry.Evaluators {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geometry.Tessellator;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Interpretations of curve continuity between two values in a <see cref="CurvePropertyEvaluator{T}" />
    /// </summary>
    public enum CurveContinuityKind
    {
        /// <summary>
        /// Makes values appear to transition smoothly.
        /// </summary>
        Smooth, 

        /// <summary>
        /// Causes a curve to appear to instantly jump consecutively between two values.
        /// </summary>
        Step
    }

    /// <summary>
    /// Contains various types of looping performed on a <see cref="CurvePropertyEvaluator{T}" />.
    /// </summary>
    public enum CurveLoopKind
    {
        /// <summary>
        /// Values are held constant outside of a curve.
        /// </summary>
        Constant, 

        /// <summary>
        /// Values cycle from the end of a curve to the start without transitioning.
        /// </summary>
        Cycle, 

        /// <summary>
        /// Cycles the curve from the start and offets the value by the end value.
        /// </summary>
        CycleOffset, 

        /// <summary>
        /// Values oscillate between the start and end values.
        /// </summary>
        Oscillate, 

        /// <summary>
        /// Creates and extrapolation of the curve based on tangents of end points.
        /// </summary>
        Linear
    }

    /// <summary>
    /// Determines the tangent/slope of a <see cref="CurvePropertyEvaluator{T}" />.
    /// </summary>
    public enum CurveTangentKind
    {
        /// <summary>
        /// Enables curve tangents to be forced to be 0.
        /// </summary>
        Flat, 

        /// <summary>
        /// Forces tanents to be linearly interpolated.
        /// </summary>
        Linear, 

        /// <summary>
        /// Tells <see cref="CurvePropertyEvaluator{T}" /> to use the <see cref="CurvePropertyEvaluatorExtensionMethods.GetSlope{T}(CurvePropertyEvaluator{T}, int)" /> rather than set the tangents.
        /// </summary>
        Smooth
    }
}
namespace Alrinor.Sprout.Geometry.Miniball {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Common interface for a set of points.
    /// </summary>
    public interface IPointSet
    {
        /// <summary>
        /// Gets the coord.
        /// </summary>
        /// <param name="i">The index of the point.</param>
        /// <param name="j">The index of the component.</param>
        /// <returns>The specified coordinate of the point.</returns>
        double Coord(int i, int j);

        /// <summary>
        /// Gets the dimension.
        /// </summary>
        /// <returns>The dimension of the points.</returns>
        int Dimension();

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <returns>The number of points.</returns>
        int Size();
    }

}
namespace Alrinor.Sprout.Geometry.Shapes {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Evaluators;
    using Alrinor.Sprout.Geometry.Tessellator;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Defines the different kinds of shape objects available in the project.
    /// </summary>
    public enum ShapeKind
    {
        /// <summary>
        /// Unknown geometry type.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Arc geometry type.
        /// </summary>
        Arc, 

        /// <summary>
        /// Best fit circular arc.
        /// This shape is not available from the Geoemtry project or Mede Document
        /// Please use the read-only version from Shape.Peeker.
        /// </summary>
        BestFitArc, 

        /// <summary>
        /// Bloss geometry type.
        /// </summary>
        Bloss, 

        /// <summary>
        /// Boundary geometry for triangulation.
        /// </summary>
        Boundary, 

        /// <summary>
        /// Circle geometry type.
        /// </summary>
        Circle, 

        /// <summary>
        /// Clothoid geometry type.
        /// </summary>
        Clothoid, 

        /// <summary>
        /// Colored LineSegment geometry type.
        /// </summary>
        ColoredLineSegment, 

        /// <summary>
        /// ColoredPoint3 geometry type.
        /// </summary>
        ColoredPoint3, 

        /// <summary>
        /// ColoredPoint3N geometry type.
        /// </summary>
        ColoredPoint3N, 

        /// <summary>
        /// Colored PointList geometry type.
        /// </summary>
        [Obsolete]
        ColoredPointList, 

        /// <summary>
        /// Colored quad geometry type.
        /// </summary>
        ColoredQuad, 

        /// <summary>
        /// Triangle geometry type.
        /// </summary>
        ColoredTriangle, 

        /// <summary>
        /// CompositeShape geometry type.
        /// </summary>
        CompositeShape, 

        /// <summary>
        /// ContourLine2 geometry type.
        /// </summary>
        ContourLine2, 

        /// <summary>
        /// ContourLine3 geometry type.
        /// </summary>
        ContourLine3, 

        /// <summary>
        /// Cubic Parabola geometry type.
        /// </summary>
        CubicParabola, 

        /// <summary>
        /// Ellipse geometry type.
        /// </summary>
        Ellipse, 

        /// <summary>
        /// Elliptical arc geometry type.
        /// </summary>
        EllipticalArc, 

        /// <summary>
        /// GridMesh geometry type.
        /// </summary>
        GridMesh, 

        /// <summary>
        /// ImageTile geometry type.
        /// </summary>
        ImageTile, 

        /// <summary>
        /// Label geometry type.
        /// </summary>
        Label, 

        /// <summary>
        /// LineSegment geometry type.
        /// </summary>
        LineSegment, 

        /// <summary>
        /// LineSegmentList geometry type.
        /// </summary>
        LineSegmentList, 

        /// <summary>
        /// LineSegmentStrip geometry type.
        /// </summary>
        LineSegmentStrip, 

        /// <summary>
        /// NURBS Spline geometry type.
        /// </summary>
        NURBSpline, 

        /// <summary>
        /// Parabola geometry type.
        /// </summary>
        Parabola, 

        /// <summary>
        /// Point2 geometry type.
        /// </summary>
        Point2, 

        /// <summary>
        /// Point3 geometry type.
        /// </summary>
        Point3, 

        /// <summary>
        /// Point3N geometry type.
        /// </summary>
        Point3N, 

        /// <summary>
        /// PointList geometry type.
        /// </summary>
        PointList, 

        /// <summary>
        /// Polygon geometry type.
        /// </summary>
        Polygon, 

        /// <summary>
        /// Polyline geometry type.
        /// </summary>
        Polyline, 

        /// <summary>
        /// Quad geometry type.
        /// </summary>
        Quad, 

        /// <summary>
        /// QuadList geometry type.
        /// </summary>
        QuadList, 

        /// <summary>
        /// QuadMesh geometry type.
        /// </summary>
        QuadMesh, 

        /// <summary>
        /// Solid geometry type.
        /// </summary>
        Solid, 

        /// <summary>
        /// Spline geometry type.
        /// </summary>
        Spline, 

        /// <summary>
        /// Symbol geometry type.
        /// </summary>
        Symbol, 

        /// <summary>
        /// Text geometry type.
        /// </summary>
        Text, 

        /// <summary>
        /// TINMesh geometry type.
        /// </summary>
        TinMesh, 

        /// <summary>
        /// Triangle geometry type.
        /// </summary>
        Triangle, 

        /// <summary>
        /// TriangleFan geometry type.
        /// </summary>
        TriangleFan, 

        /// <summary>
        /// TriangleList geometry type.
        /// </summary>
        TriangleList, 

        /// <summary>
        /// TriangleStrip geometry type.
        /// </summary>
        TriangleStrip,

        /// <summary>
        /// A shape made of straight segments only.
        /// </summary>
        Straight,

        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Line,
        InterpolationPolyline,
        BezierPolyline,
        All = 1,
        Arcline = 2,
        CompoundCurve = 3,
        Closed = 4,
        Polygon2D = 5,
        Area = 6,
        ControlPolygon = 7,
        ClosedCurve = 8,
        PolyLine3D = 9,
        CubicSpline2X = 10
    }
}
namespace Alrinor.Sprout.Geometry.Tessellator {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Evaluators;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Direction of the contour's winding. Should be ClockWise for exterior contours and CounterClockWise for interior contours.
    /// </summary>
    public enum ContourOrientation
    {
        /// <summary>
        /// Leave contour orientation unchanged.
        /// </summary>
        Original, 

        /// <summary>
        /// Set the contour orientation clockwise.
        /// </summary>
        Clockwise, 

        /// <summary>
        /// Set the contour orientation counter clockwise.
        /// </summary>
        CounterClockwise
    }

    /// <summary>
    /// Defines the output element type for the tessellator.
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// Returns polygons. Each polygon has the specified amount of vertexes (and is returned as a planar set of triangles by <see cref="GetMesh" />.
        /// </summary>
        Polygons, 

        /// <summary>
        /// Similar to ELEMENT_POLYGONS but with connectivity information.
        /// </summary>
        ConnectedPolygons, 

        /// <summary>
        /// Returns a boundary contour for each interior region.
        /// </summary>
        BoundaryContours
    }

    /// <summary>
    /// Winding rule for the sweep line algorithm for the outline tessellation 
    /// in <see cref="ITessellator" />.
    /// </summary>
    public enum WindingRule
    {
        /// <summary> 
        /// Filling rule true for odd winding numbers, the polygon fills the intersection of contours a odd number of times.
        /// </summary>
        EvenOdd, 

        /// <summary> 
        /// Filling rule true for non-zero winding numbers, the polygon fills the union of contours wherever it has a non-zero number of contours.
        /// </summary>
        NonZero, 

        /// <summary>
        /// True for positive winding numbers.
        /// </summary>
        Positive, 

        /// <summary> 
        /// True for negative winding numbers.
        /// </summary>
        Negative, 

        /// <summary> 
        /// True for absolute winding numbers greater or equal two.
        /// </summary> 
        AbsGeqTwo
    }
}
namespace Alrinor.Sprout.Geometry.Triangulation {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// The algorithm for <see cref="TriangulationMode.Constrained" /> triangulation in the <see cref="DTSweepContext" />.
    /// </summary>
    internal enum TriangulationAlgorithm
    {
        /// <summary>
        /// Triangulation algorithm used for <see cref="TriangulationMode.Constrained" />. See <see cref="DTSweepContext" />.
        /// </summary>
        DTSweep
    }

    /// <summary>
    /// The three modes of triangulation algorithms supported by <see cref="Context" />.
    /// </summary>
    public enum TriangulationMode
    {
        /// <summary>
        /// As implemented by <see cref="DTSweepContext" />.
        /// </summary>
        Unconstrained, 

        /// <summary>
        /// As implemented by  <see cref="DTSweepContext" />.
        /// </summary>
        Constrained, 

        /// <summary>
        /// Yet to be supported.
        /// </summary>
        Polygon
    }

    /// <summary>
    /// Indicates the orientation of a triangle's nodes.
    /// </summary>
    internal enum TriangulationOrientation
    {
        /// <summary>
        /// Clockwise orientation.
        /// </summary>
        CW, 

        /// <summary>
        /// Counter-clockwise orientation.
        /// </summary>
        CCW, 

        /// <summary>
        /// Collinear orientation, i.e. all three nodes are aligned.
        /// </summary>
        Collinear
    }
}
namespace Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    
    /// <summary>
    /// Used in <see cref="DTSweepContext" /> to compute data in regards to 
    /// triangulating a region of the <see cref="AdvancingFront" />.
    /// </summary>
    internal struct DTSweepBasin
    {
        /// <summary>
        /// The bottom node.
        /// </summary>
        public AdvancingFrontNode bottomNode;

        /// <summary>
        /// Whether the left node is the highest.
        /// </summary>
        public bool leftHighest;

        /// <summary>
        /// The left node.
        /// </summary>
        public AdvancingFrontNode leftNode;

        /// <summary>
        /// The right node,
        /// </summary>
        public AdvancingFrontNode rightNode;

        /// <summary>
        /// The width along the segment between the left and right nodes.
        /// </summary>
        public double width;
    }

    /// <summary>
    /// Contains information useful when working with edge events in <see cref="DTSweepContext" />.
    /// </summary>
    internal struct DTSweepEdgeEvent
    {
        /// <summary>
        /// The constraining edge (<see cref="DTSweepConstraint" />) event required.
        /// </summary>
        public DTSweepConstraint ConstrainedEdge;

        /// <summary>
        /// Whether the point is on the right of the constrained edge.
        /// </summary>
        public bool Right;
    }
}
