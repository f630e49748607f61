using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// A clash check of given points against given geometries, without a project: a point
	/// interferes when it lies within the tolerance of a geometry's surface (tolerance times the
	/// scale, in the points' units), and the interfering points are grouped into clusters.
	/// </summary>
	public class CmExtClashTools : ICmClashTools
	{
		private readonly double _Scale;
		private readonly List<Point3D> _SourcePoints = new List<Point3D>();
		private readonly List<CmGeometricObj> _Geometries = new List<CmGeometricObj>();
		private readonly List<CmCluster> _Clusters = new List<CmCluster>();
		private int _NumInterfering;

		public CmExtClashTools(double scale)
		{
			_Scale = scale;
			InterferencePointMode = 1;
			InterferingPointColor = RGBA.Red;
		}

		public double InterferingTolerance { get; set; }
		public double ClusterDistance { get; set; }
		public double DensityThreshold { get; set; }
		public int InterferencePointMode { get; set; }
		public RGBA InterferingPointColor { get; set; }
		public bool HideOriginalPoints { get; set; }

		public bool IsInterfering { get { return _NumInterfering > 0; } }

		public IList<CmCluster> Clusters { get { return _Clusters; } }

		public int GetNumInterferingPoints()
		{
			return _NumInterfering;
		}

		public void AddSourcePoints(IList<Point3D> points)
		{
			_SourcePoints.AddRange(points);
		}

		public void SetSourceGeometry(IEnumerable<CmGeometricObj> entities)
		{
			_Geometries.Clear();
			_Geometries.AddRange(entities);
		}

		/// <summary>
		/// A geometry file is read by a project's server tools; this tool takes the geometries.
		/// </summary>
		public void SetSourceGeometry(string cxgFile)
		{
			throw new NotSupportedException("Geometry files need a project's clash tools.");
		}

		/// <summary>
		/// The flags choose point clouds of a project; this tool takes its points as given.
		/// </summary>
		public void SetSourcePoints(int flags)
		{
		}

		public int OnCheck(ICmProgressUpdaterSink progressCb)
		{
			double tolerance = InterferingTolerance * _Scale;
			var interfering = new List<Point3D>();
			for (int i = 0; i < _SourcePoints.Count; i++)
			{
				Point3D point = _SourcePoints[i];
				foreach (CmGeometricObj geometry in _Geometries)
				{
					double distance;
					if (geometry.GetSignedDistanceToSurface(ref point, out distance, tolerance * tolerance) &&
					    Math.Abs(distance) <= tolerance)
					{
						interfering.Add(point);
						break;
					}
				}
				if (progressCb != null)
				{
					if (progressCb.IsCanceling) return -1;
					progressCb.OnRunning((i + 1) / (double)_SourcePoints.Count);
				}
			}
			_NumInterfering = interfering.Count;

			_Clusters.Clear();
			var tool = new CmPointClusterTool(interfering) { DistanceThreshold = ClusterDistance, DensityThreshold = DensityThreshold };
			tool.Cluster();
			foreach (CmPointCluster cluster in tool.Clusters)
			{
				ITransform frame = cluster.GetBoxFrame();
				var box = new CmLimitBox((Point3D)frame.Translation, cluster.GetBoxLengths(), frame.Quaternion);
				_Clusters.Add(new CmCluster(box, cluster.GetSize(), cluster.GetPoints()));
			}
			if (progressCb != null)
				progressCb.OnDone();
			return 0;
		}
	}
}
