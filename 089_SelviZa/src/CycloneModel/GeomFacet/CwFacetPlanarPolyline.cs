/*
 * Tessellates a planar polyline into a line strip through its offset-shifted vertices, a coarser
 * level showing its 2D bounding rectangle in the polyline's plane, and a matching profile line
 * strip. Nothing is triangulated: both triangle tessellations carry only line strips, and the
 * first one gets an empty normal list.
 */
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Collections.Generic;

namespace SelviZa.CycloneModel.GeomFacet
{

    internal class CwFacetPlanarPolyline
    {
        private readonly CmPlanarPolyline Element;
        private readonly Vector3D Offset;

        private List<Point3D> _Vertexs;
        private List<Vector3DFloat> _Normals;

        private readonly CwTesselationSet _Tesselations;
        public CwTesselationSet Tesselations
        {
            get { return _Tesselations; }
        }

        public CwFacetPlanarPolyline(CmPlanarPolyline entity, Vector3D offset)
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
            // Vertices are shifted by Offset; _Normals is left empty.
            this._Vertexs = new List<Point3D>(Element.VertexCount);
            for (int i = 0; i < Element.VertexCount; i++)
                _Vertexs.Add(Element.Vertex(i) - Offset);

            this._Normals = new List<Vector3DFloat>();
        }

        private void AddSurfaceLod()
        {
            CwTriTesselation triTess = new CwTriTesselation(_Vertexs, _Normals);
            triTess.EntityId = Element.GetHashCode();
            triTess.ApproximationError = 0;
            triTess.AddLineStrip(CwLineStrip.CreateLineStrip(0, Element.VertexCount));
            Tesselations.Add(triTess);

            //
            // Bounding box
            //
            CmBbox2d bbox = new CmBbox2d();
            // Coarse level: the bounding box of Point2DList, mapped into 3D through the plane
            // basis (Origin, ZAxis, XAxis) and shifted by Offset; unlike the polyline itself,
            // these four points carry ZAxis normals.
            foreach (var pt in Element.Point2DList)
                bbox.Add(pt);
            Point2D[] rectStoreyInBldgCorners = bbox.Corners;
            // The error is the shorter box side, so a thin polyline reports a small error; e.g. a
            // 0.5 × 8 box gives 0.5.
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
            triTess.EntityId = Element.GetHashCode();
            triTess.ApproximationError = error;
            triTess.AddLineStrip(CwLineStrip.CreateLineStrip(0, 4));
            Tesselations.Add(triTess);
        }

        /// <summary>
        /// Reuses the shifted vertex list as a zero-error line strip.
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
