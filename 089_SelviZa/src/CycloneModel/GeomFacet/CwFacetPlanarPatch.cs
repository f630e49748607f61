/*
 * Tessellates a planar polygon into a filled surface, a bounding-rectangle outline and a boundary
 * line strip. Prepare shifts the vertices by the offset, gives each the plane normal, and
 * triangulates only when the polygon is not convex. AddSurfaceLod then emits explicit triangles or
 * a fan strip, followed by the coarse rectangle, and AddProfile outlines the boundary.
 */
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Collections.Generic;

namespace SelviZa.CycloneModel.GeomFacet
{
    internal class CwFacetPlanarPatch
    {
        private readonly CmPlanarPatch Element;
        private readonly Vector3D Offset;

        private List<Point3D> _Vertexs;
        private List<Vector3DFloat> _Normals;
        private IList<int> _Triangles;

        private readonly CwTesselationSet _Tesselations;
        public CwTesselationSet Tesselations
        {
            get { return _Tesselations; }
        }

        public CwFacetPlanarPatch(CmPlanarPatch entity, Vector3D offset)
        {
            this.Element = entity;
            this.Offset = offset;

            this._Tesselations = new CwTesselationSet();
            Prepare();
            AddSurfaceLod();
            AddProfile();
        }

        private void Prepare()
        {
            // Every vertex carries the plane normal ZAxis, cast to float.
            int count = Element.VertexCount;
            this._Vertexs = new List<Point3D>(count);
            this._Normals = new List<Vector3DFloat>(count);
            for (int i = 0; i < count; i++)
            {
                _Vertexs.Add(Element.Vertex(i) - Offset);
                _Normals.Add((Vector3DFloat)Element.ZAxis);
            }

            // Convex polygons leave _Triangles null and are drawn as a fan; a non-convex one is
            // split by CwFacetPolygonTool into a flat list of index triples.
            if (!CwFacetPolygonTool.IsConvex(_Vertexs, count, Element.ZAxis))
            {
                CwFacetPolygonTool polyTool = new CwFacetPolygonTool();
                polyTool.Triangulate(_Vertexs, Element.ZAxis, _Vertexs.Count);
                _Triangles = polyTool.Triangles;
            }
            else _Triangles = null;
        }

        private void AddSurfaceLod()
        {
            CwTriTesselation triTess = new CwTriTesselation(_Vertexs, _Normals);
            triTess.OneSided = true;
            triTess.EntityId = Element.GetHashCode();
            triTess.ApproximationError = 0;
            if (_Triangles != null)
            {
                // Triangle indices are read three at a time.
                for (int i = 0; i < _Triangles.Count; i += 3)
                    triTess.AddFace(_Triangles[i], _Triangles[i + 1], _Triangles[i + 2]);
            }
            else
            {
                triTess.AddTriStrip(CwTriStrip.CreateFanStrip(0, 1, Element.VertexCount - 1));
            }
            Tesselations.Add(triTess);

            //
            // Bounding box
            //
            CmBbox2d bbox = new CmBbox2d();
            // Coarse level: the 2D bounding box of the patch's planar points, lifted into 3D
            // through a plane basis built from Origin, ZAxis and XAxis, shifted by Offset and
            // drawn as a four-point line strip.
            foreach (var pt in Element.Point2DList)
                bbox.Add(pt);
            Point2D[] rectStoreyInBldgCorners = bbox.Corners;
            // The error is the box's shorter side; e.g. a 3 × 5 box gives 3.
            double error = Math.Min((bbox.MaxCorner.X - bbox.MinCorner.X), (bbox.MaxCorner.Y - bbox.MinCorner.Y));
            CmPlaneWBasis plane = new CmPlaneWBasis(Element.Origin, Element.ZAxis, Element.XAxis);
            Point3D[] vertices = new Point3D[4];
            Vector3DFloat[] normals = new Vector3DFloat[4];
            for (int iEdge = 0; iEdge < 4; iEdge++)
            {
                vertices[iEdge] = plane.Point3d(rectStoreyInBldgCorners[iEdge]) - Offset;
                normals[iEdge] = (Vector3DFloat)Element.ZAxis;
            }
            triTess = new CwTriTesselation(vertices, normals);
            triTess.OneSided = true;
            triTess.EntityId = Element.GetHashCode();
            triTess.ApproximationError = error;
            triTess.AddLineStrip(CwLineStrip.CreateLineStrip(0, 4));
            Tesselations.Add(triTess);
        }

        /// <summary>
        /// Boundary outline over all patch vertices, with zero error.
        /// </summary>
        private void AddProfile()
        {
            CwLineTesselation lineTess = new CwLineTesselation(_Vertexs);
            lineTess.EntityId = Element.GetHashCode();
            lineTess.ApproximationError = 0;
            lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(0, Element.VertexCount));
            Tesselations.Add(lineTess);
        }
    }
}
