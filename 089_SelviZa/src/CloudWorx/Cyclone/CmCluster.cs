namespace SelviZa.CloudWorx.Cyclone
{
	using System.Collections.Generic;
	using SelviZa.LinearAlgebra;

	/// <summary>
	/// A <see cref="CmCluster"/> object represents a bounding volume of clashing points.
	/// </summary>
	public class CmCluster
	{
		/// <summary>
		/// References are kept as given; the points list is not copied.
		/// </summary>
		private readonly CmLimitBox _Box;
		private readonly int _NumPoints;
		private readonly IList<Point3D> _InterferingPoints;

		/// <summary>
		/// A bounding limit box that surround the clashing points.
		/// </summary>
		public CmLimitBox LimitBox
		{
			get { return _Box; }
		}

		/// <summary>
		/// Number of points fall within the bounding limit box.
		/// <note>Duplicate conunting of points exist among clusters.</note>
		/// </summary>
		public int NumPoints
		{
			get { return _NumPoints; }
		}

		/// <summary>
		/// Points fall within the bounding limit box.
		/// </summary>
		public IList<Point3D> InterferingPoints
		{
			get { return _InterferingPoints; }
		}

		/// <summary>
		/// Constructs cluster.
		/// </summary>
		/// <param name="box">limit box</param>
		/// <param name="npoints">number of points</param>
		/// <param name="points">point sampleset</param>
		public CmCluster(CmLimitBox box, int npoints, IList<Point3D> points)
		{
			_Box = box;
			// npoints is stored as given and is not derived from points.Count, since points is
			// only a sample.
			_NumPoints = npoints;
			_InterferingPoints = points;
		}
	}
}
