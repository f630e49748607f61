/*
 * Abstract base of the triangle meshes. Derived classes supply the vertices, indexed faces and
 * wireframe. This class turns them into triangles, line segments, area and perimeter by looking
 * each index up in a list of the current vertices, and area and perimeter default to the XYH
 * dimension.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Base of the triangle meshes, the editable <see cref="TinMesh" /> and the compact meshes built from it.
    /// </summary>
    [Serializable]
    public abstract class TinMeshBase : Mesh, IContainsIndexedFaces, IContainsVertices, IContainsIndexedWireframe
    {
        protected TinMeshBase(DimensionKind dimension)
            : base(dimension)
        {
        }

        /// <summary>
        /// Colored faces come from GetHasColoredFaces; vertex colors are off unless a derived mesh
        /// overrides the next property.
        /// </summary>
        public virtual bool HasColoredFaces => GetHasColoredFaces();

        public virtual bool HasColoredVertices => false;

        public virtual bool HasColoredVerticesOrFaces => HasColoredVertices || HasColoredFaces;

        /// <summary>
        /// Each read calls the abstract getter again; nothing is cached.
        /// </summary>
        public IEnumerable<IPoint3> Vertices => GetVertices();

        public IEnumerable<IndexedTriangle> Faces => GetFaces();

        public abstract void Clean();

        public abstract IEnumerable<IndexedTriangle> GetFaces();

        public abstract IEnumerable<IndexedLineSegment> GetWireframe();

        public abstract int RemoveVertices(IEnumerable<Triangle> faces, Vector3D? normal);

        public abstract int TrimFaces(IEnumerable<Triangle> faces);

        /// <summary>
        /// Declared new, so a call through a Mesh-typed reference runs Mesh's method and skips any
        /// override of this one.
        /// </summary>
        public new virtual MeshNormalCalculationMethod GetNormalCalculationMethod()
        {
            return base.GetNormalCalculationMethod();
        }

        public virtual IEnumerable<IPoint3> GetVertices(Vector3D shift)
        {
            // Each vertex is cloned with the shift added and its dimension kept: (1,2,3) with
            // shift (10,0,-1) gives (11,2,2).
            return GetVertices().Select(vertex => vertex.Clone(vertex.GetX() + shift.X, vertex.GetY() + shift.Y, vertex.GetZ() + shift.Z, vertex.GetDimension()));
        }

        public override double GetArea()
        {
            return GetArea(DimensionKind.XYH);
        }

        public override double GetArea(DimensionKind dimensionKind)
        {
            return GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
        }

        public override IEnumerable<IBoundary> GetBoundaries()
        {
            yield break;
        }

        public override IEnumerable<LineSegment> GetLineSegments()
        {
            // The vertices are listed once, so every index maps into one fixed snapshot.
            var vertices = GetVertices().ToList();
            return GetWireframe().Select(s => LineSegment.FromIndexedLineSegment(s, vertices));
        }

        public override MeshKind GetMeshKind()
        {
            return MeshKind.Triangle;
        }

        public override double GetPerimeter()
        {
            return GetPerimeter(DimensionKind.XYH);
        }

        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            // Sums the lengths of the segments GetConvexHullLineSegments returns.
            return GetConvexHullLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
        }

        public override IEnumerable<Triangle> GetTriangles()
        {
            var vertices = GetVertices().ToList();
            return GetFaces().Select(face => Triangle.FromIndexedTriangle(face, vertices));
        }
    }
}
