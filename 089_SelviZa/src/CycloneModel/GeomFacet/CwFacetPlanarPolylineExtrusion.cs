/*
 * Builds a closed prism from a planar polygon extruded by Height along ZAxis. Prepare lays out the
 * base ring (indices 0..n−1, normal −Z), then the top ring (n..2n−1, normal +Z), and triangulates
 * the polygon if it is not convex. AddSurfaceLod copies these 2n cap vertices and appends four new
 * vertices per side wall so that each wall gets its own flat normal, then adds the caps and walls.
 * AddProfile draws both rings and the vertical edges.
 */
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System.Collections.Generic;

namespace SelviZa.CycloneModel.GeomFacet
{
    internal class CwFacetPlanarPolylineExtrusion
    {
        private readonly CmPlanarPolylineExtrusion Element;
        private readonly Vector3D Offset;

        private List<Point3D> _Vertexs;
        private List<Vector3DFloat> _Normals;
        private IList<int> _Triangles;

        private readonly CwTesselationSet _Tesselations;
        public CwTesselationSet Tesselations
        {
            get { return _Tesselations; }
        }

        public CwFacetPlanarPolylineExtrusion(CmPlanarPolylineExtrusion entity, Vector3D offset)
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
            int count = Element.VertexCount;
            this._Vertexs = new List<Point3D>(count * 2);
            this._Normals = new List<Vector3DFloat>(count * 2);
            // The top ring is each base vertex plus Height·ZAxis.
            Vector3D forwardZ = Element.Height * Element.ZAxis;
            Vector3DFloat backwardNormal = (Vector3DFloat)(-Element.ZAxis);
            for (int i = 0; i < count; i++)
            {
                Point3D pt = Element.Vertex(i) - Offset;
                _Vertexs.Add(pt);
                _Normals.Add(backwardNormal);
            }
            Vector3DFloat forwardNormal = (Vector3DFloat)Element.ZAxis;
            for (int i = 0; i < count; i++)
            {
                _Vertexs.Add(_Vertexs[i] + forwardZ);
                _Normals.Add(forwardNormal);
            }

            // Convexity and triangulation use only the first count vertices (the base), and the
            // same triangle indices then serve both caps.
            if (!CwFacetPolygonTool.IsConvex(_Vertexs, count, Element.ZAxis))
            {
                CwFacetPolygonTool polyTool = new CwFacetPolygonTool();
                polyTool.Triangulate(_Vertexs, Element.ZAxis, count);
                _Triangles = polyTool.Triangles;
            }
            else _Triangles = null;
        }

        /// <summary>
        /// Appends four copied vertices that share one normal, so wall vertices are never shared
        /// with the caps or with neighbouring walls.
        /// </summary>
        private void AddQuadFace(ICollection<Point3D> points, ICollection<Vector3DFloat> normals, Vector3DFloat normal, int v0, int v1, int v2, int v3)
        {
            points.Add(_Vertexs[v0]);
            points.Add(_Vertexs[v1]);
            points.Add(_Vertexs[v2]);
            points.Add(_Vertexs[v3]);

            normals.Add(normal);
            normals.Add(normal);
            normals.Add(normal);
            normals.Add(normal);
        }

        private void AddSurfaceLod()
        {
            // 6n vertices: 2n cap vertices from Prepare plus 4 for each of the n walls.
            int quadCnt = Element.VertexCount * 6;
            List<Point3D> points = new List<Point3D>(quadCnt);
            List<Vector3DFloat> normals = new List<Vector3DFloat>(quadCnt);

            int faceCount = Element.VertexCount;
            points.AddRange(_Vertexs);
            normals.AddRange(_Normals);
            for (int i = 0; i < faceCount; i++)
            {
                int i00 = i;
                int i10 = i00 + faceCount;
                // The last wall wraps back to vertex 0 to close the loop.
                int next = i == faceCount - 1 ? 0 : i00 + 1;
                int i11 = next + faceCount;

                // The wall normal is (next − current) × (top − current), normalized; e.g. a base
                // edge along +X extruded along +Z gives X × Z = −Y.
                Vector3D forwardBase = _Vertexs[next] - _Vertexs[i00];
                Vector3D left = forwardBase.Cross(_Vertexs[i10] - _Vertexs[i00]);
                Vector3D normal = left.UnitVector();

                AddQuadFace(points, normals, (Vector3DFloat)normal, i00, next, i11, i10);
            }

            CwTriTesselation triTess = new CwTriTesselation(points, normals);
            triTess.EntityId = Element.GetHashCode();
            triTess.ApproximationError = 0;
            if (_Triangles != null)
            {
                // Floor triangles take the triangulator's indices in reverse order and ceiling
                // triangles take them in forward order shifted by n, so the two caps wind
                // oppositely.
                for (int i = 0; i < _Triangles.Count; i += 3)
                    triTess.AddFace(_Triangles[i + 2], _Triangles[i + 1], _Triangles[i]);//floor
                for (int i = 0; i < _Triangles.Count; i += 3)
                    triTess.AddFace(_Triangles[i] + faceCount, _Triangles[i + 1] + faceCount, _Triangles[i + 2] + faceCount);//ceiling
            }
            else
            {
                // Convex caps use two fan strips instead, one over the base ring indices and one
                // starting at the top ring.
                triTess.AddTriStrip(CwTriStrip.CreateFanStrip(faceCount - 1, faceCount - 2, faceCount - 1, -1));
                triTess.AddTriStrip(CwTriStrip.CreateFanStrip(faceCount, faceCount + 1, faceCount - 1));
            }
            // Walls start after the 2n cap vertices, and the loop visits 2n, 2n+4, …, 6n−4, one
            // fan per wall; e.g. n = 3 gives quadCnt 18 and walls at 6, 10 and 14.
            int startQuad = 2 * faceCount;
            const int quadLen = 4;
            // This bound is the start of the final quad.
            int quadIndex = quadCnt - quadLen;
            for (int i = startQuad; i <= quadIndex; i += quadLen)
                triTess.AddTriStrip(CwTriStrip.CreateFanStrip(i, i + 1, 3));
            Tesselations.Add(triTess);
        }

        /// <summary>
        /// Outlines the base and top rings and adds one vertical segment from each base vertex i to
        /// i + n.
        /// </summary>
        private void AddProfile()
        {
            int nSize = Element.VertexCount;
            CwLineTesselation lineTess = new CwLineTesselation(_Vertexs);
            lineTess.EntityId = Element.GetHashCode();
            lineTess.ApproximationError = 0;
            lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(0, nSize));
            lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(nSize, nSize));
            for (int i = 0; i < nSize; i++)
            {
                lineTess.AddSegment(new CwLineSegment(i, i + nSize));
            }
            Tesselations.Add(lineTess);
        }
    }
}
