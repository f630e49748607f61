/*
 * Samples a 3D curve at 33 evenly spaced parameters from 0 to 1, shifted by Offset. It emits a
 * single level of detail as a polyline, in both a CwTriTesselation and a CwLineTesselation that
 * share the same point list.
 */
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelviZa.CycloneModel.GeomFacet
{
    class CwFacetCurve3d
    {
        private readonly CmCurve3d Element;
        private readonly Vector3D Offset;

        private List<Point3D> _Vertexs;
        private List<Vector3DFloat> _Normals;

        private readonly CwTesselationSet _Tesselations;

        public CwTesselationSet Tesselations { get { return _Tesselations; } }

        public CwFacetCurve3d(CmCurve3d entity, Vector3D offset)
        {
            Element = entity;
            Offset = offset;
            _Tesselations = new CwTesselationSet();

            Prepare();

            AddLod();
        }


        private void AddLod()
        {
            var tmp = new CwTriTesselation(_Vertexs, _Normals);
            tmp.EntityId = Element.GetHashCode();
            // The sampled polyline records zero error, and the normal list stays empty.
            tmp.ApproximationError = 0;
            tmp.AddLineStrip(CwLineStrip.CreateLineStrip(0, _Vertexs.Count));

            Tesselations.Add(tmp);

            var tmp1 = new CwLineTesselation(_Vertexs);
            tmp1.EntityId = Element.GetHashCode();
            tmp1.ApproximationError = 0;
            tmp1.AddLineStrip(CwLineStrip.CreateLineStrip(0, _Vertexs.Count));

            Tesselations.Add(tmp1);
        }
        
        private void Prepare()
        {
            _Vertexs = new List<Point3D>(33);
            _Normals = new List<Vector3DFloat>();

            // i/32.0 uses floating-point division, so the parameters run 0, 0.03125, …, 1 and both
            // curve ends are included.
            for (int i = 0; i <= 32; i++)
                _Vertexs.Add(Element.PointAt(i / 32.0) - Offset);
        }
    }
}
