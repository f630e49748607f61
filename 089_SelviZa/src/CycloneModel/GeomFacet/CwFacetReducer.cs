/*
 * Facets a reducer, a frustum between a Radius1 circle at Origin and a Radius2 circle at Top, into
 * several surface detail levels, a centerline level and optional end caps. Prepare samples both
 * rings once at StepCount angles and stores one normal per angle. Each AddSurfaceLod call picks
 * every n-th sample, so Prepare must run before the level loop. Caps go to CwFacetCap with already
 * shifted centers and a zero offset.
 */
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CycloneModel.GeomFacet
{
	using LinearAlgebra;

  internal class CwFacetReducer
  {
    private readonly CmReducer Element;
    private readonly Vector3D Offset;
    private readonly int StepCount;

    private Point3D[] _Vertexs;
    private Vector3DFloat[] _Normals;
    private Point3D[] _Centers;

    private readonly CwTesselationSet _Tesselations;
    public CwTesselationSet Tesselations { get { return _Tesselations; } }

    public CwFacetReducer(CmReducer entity, Vector3D offset)
    {
      Element = entity;
      Offset = offset;
      StepCount = 64;

      Prepare();

      _Tesselations = new CwTesselationSet();
      //variable LOD, base step is equal to 'StepCount'
      int realStep = StepCount;
      // With StepCount 64 the loop builds levels 64, 16 and 4. 64 halves and quarters to 16, 16 to
      // 4, and 4 halves to 2, which ends the loop.
      while(realStep >= 4) 
      {
        AddSurfaceLod(realStep);
        realStep /= 2;
        if(realStep > 4) realStep /= 2;
      }
      AddCenterlineLod();
			if(Element.Cap0 != CmCappableSurface.CapType.None)
			{
				CmCap cap = new CmCap(Element.Cap0, Element.Origin - Offset, -Element.ZAxis, Element.XAxis, Element.Radius1);
				CwFacetCap tmp = new CwFacetCap(cap, Vector3D.ZeroVector);
				Tesselations.Add(tmp.Tesselations);
			}

			if(Element.Cap1 != CmCappableSurface.CapType.None)
			{
				CmCap cap = new CmCap(Element.Cap1, Element.Top - Offset, Element.ZAxis, Element.XAxis, Element.Radius2);
				CwFacetCap tmp = new CwFacetCap(cap, Vector3D.ZeroVector);
				Tesselations.Add(tmp.Tesselations);
			}
    }

		private void Prepare()
		{
			Point3D origin = Element.Origin;
			Point3D top = Element.Top;
			double radius_1 = Element.Radius1;
			double radius_2 = Element.Radius2;

			int step = 64 / StepCount;

			// The first StepCount entries lie on the Origin ring and the next StepCount on the Top
			// ring, at the same angles.
			_Vertexs = new Point3D[2*StepCount];
			_Normals = new Vector3DFloat[StepCount];
			_Centers = new Point3D[2];

			Vector3D X = Element.XAxis;
			Vector3D Y = Element.YAxis;

			Point3D center0 = origin - Offset;
			Point3D center1 = top - Offset;

			// detect the ratio
			bool flag = System.Math.Abs(Element.Height / (Element.Radius1 + Element.Radius2)) < 0.001;
			Vector3D n = Element.Radius1 > Element.Radius2 ? Element.ZAxis : -Element.ZAxis;

			for (int i = 0, j = 0; i < StepCount; ++i,
				j += step )
      {
				Vector3D v = CwConicFacetUtils.Cos(j) * X + CwConicFacetUtils.Sin(j) * Y;
				_Vertexs[i] = center0 + radius_1 * v;
				_Vertexs[i + StepCount] = center1 + radius_2 * v;

				// A nearly flat reducer uses the axis as its normal, pointing along ZAxis when the
				// Origin ring is wider.
				if( flag )
				{
					_Normals[i] = (Vector3DFloat) n;
				}
				else
				{
					Vector3D pn = _Vertexs[i + StepCount] - _Vertexs[i];
					Vector3D vn = pn.UnitVector();

					// Otherwise the radial direction, minus its component along the slant edge,
					// gives a normal perpendicular to that surface line.
					_Normals[i] = (Vector3DFloat) (v - v.Dot(vn)*vn).UnitVector();
				}
      }

			_Centers[0] = center0;
			_Centers[1] = center1;
		}

		#region surface LOD

		private void AddSurfaceLod(int real_step)
    {
      // Sagitta of a chord spanning 2π/real_step on the larger radius; at level 4 this is about
      // 0.29 times that radius.
      double error = System.Math.Max(Element.Radius1, Element.Radius2) * (1.0 - System.Math.Cos(System.Math.PI / real_step));
      int real_skip = StepCount / real_step;
      real_skip = System.Math.Max(1, real_skip);

      // real_step+1 top/bottom pairs, the last repeating the first because j wraps to 0, plus the
      // two centers; level 4 gives 12 points.
      int npts = 2*(real_step+1) + 2;

      Point3D[] points = new Point3D[npts];
      Vector3DFloat[] normals = new Vector3DFloat[npts];

      int c=0, j=0;
      for(int i=0; i<=real_step; ++i)
      {
        points[c] = _Vertexs[j+StepCount];
        points[c+1] = _Vertexs[j];
        normals[c] = _Normals[j];
        normals[c+1] = _Normals[j];

        c += 2;
        j += real_skip;
        if(j >= StepCount) j = 0;
      }
      points[npts-2] = _Centers[0];
      points[npts-1] = _Centers[1];

      CwTriTesselation mesh = new CwTriTesselation( points, normals);
      mesh.EntityId = Element.GetHashCode();
      mesh.ApproximationError = error;

			mesh.AddTriStrip(CwTriStrip.CreateLineStrip(0, npts-2));
      mesh.AddSegment(npts-2, npts-1);

      Tesselations.Add(mesh);

			CwLineTesselation lines = new CwLineTesselation(points);

			lines.EntityId = Element.GetHashCode();
			lines.ApproximationError = error;
			
			// Stride 2 separates the Top ring in even slots from the Origin ring in odd slots.
			lines.AddLineStrip(CwLineStrip.CreateLineStrip(0, real_step+1,2));
			lines.AddLineStrip(CwLineStrip.CreateLineStrip(1, real_step+1,2));

			// With skip real_step/4 the segments below land on four evenly spaced generator lines
			// at every level, for example pairs 0, 16, 32 and 48 at level 64.
			int skip = real_step/4;
      for(int i = 0; i < 2*real_step; i += 2*skip)
        lines.AddSegment(i, i+1);

      lines.AddSegment(npts-2, npts-1);

      Tesselations.Add(lines);
    }
		#endregion

		#region Centerline Lod

		private void AddCenterlineLod()
		{
			Point3D[] points = new Point3D[]{
				_Centers[0],
				_Centers[1]};

			Vector3DFloat[] normals = new Vector3DFloat[]{
				_Normals[0],
				_Normals[0]};
			CwTriTesselation mesh = new CwTriTesselation(points, normals);

			mesh.EntityId = Element.GetHashCode();
			// The whole section collapses onto the axis, so the error equals the larger radius.
			mesh.ApproximationError = System.Math.Max(Element.Radius1, Element.Radius2);
			mesh.AddSegment(0, 1);

			Tesselations.Add(mesh);
    }
    #endregion
	}
}
