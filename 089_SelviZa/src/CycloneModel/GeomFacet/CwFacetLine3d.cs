/*
 * Represents a 3D line as two tessellations over the same two offset-shifted endpoints: a triangle
 * tessellation and a line tessellation, each holding only the segment 0–1 with zero approximation
 * error. The constructor creates the set first, then calls Prepare, then the two builders, which
 * read the vertex list Prepare fills.
 */
using System.Collections.Generic;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomFacet
{

    internal class CwFacetLine3d
    {
        private readonly CmLine3d Element;
        private readonly Vector3D Offset;

        private List<Point3D> _Vertexs;
        private List<Vector3DFloat> _Normals;

        private readonly CwTesselationSet _Tesselations;
        public CwTesselationSet Tesselations
        {
            get { return _Tesselations; }
        }

        public CwFacetLine3d(CmLine3d entity, Vector3D offset)
        {
            this.Element = entity;
            this.Offset = offset;

            this._Tesselations = new CwTesselationSet();
            Prepare();
            AddSurfaceLod();
            AddProfile();
        }

        /// <summary>
        /// Endpoints are shifted by Offset; the normal list stays empty, and nothing adds to it.
        /// </summary>
        private void Prepare()
        {
            this._Vertexs = new List<Point3D>(2);
            this._Vertexs.Add(Element.StartPoint - Offset);
            this._Vertexs.Add(Element.EndPoint - Offset);

            this._Normals = new List<Vector3DFloat>();
        }

        /// <summary>
        /// Even the triangle tessellation holds only the single segment, with no faces.
        /// </summary>
        private void AddSurfaceLod()
        {
            CwTriTesselation triTess = new CwTriTesselation(_Vertexs, _Normals);
            triTess.EntityId = Element.GetHashCode();
            triTess.ApproximationError = 0;
            triTess.AddSegment(new CwLineSegment(0, 1));
            Tesselations.Add(triTess);
        }

        /// <summary>
        /// Passes the same vertex list object as the triangle tessellation.
        /// </summary>
        private void AddProfile()
        {
            CwLineTesselation lineTess = new CwLineTesselation(_Vertexs);
            lineTess.EntityId = Element.GetHashCode();
            lineTess.ApproximationError = 0;
            lineTess.AddSegment(new CwLineSegment(0, 1));
            Tesselations.Add(lineTess);
        }
    }
}
