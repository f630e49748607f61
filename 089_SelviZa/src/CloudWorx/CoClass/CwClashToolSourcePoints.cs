using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
	public partial class CwClashTool
	{
		/// <summary>
		/// Adds points to the source of a tool that works on given points (one made with a scale);
		/// a project's tool takes its source points from the project's point clouds instead.
		/// </summary>
		public void AddSourcePoints(CwDouble3D[] points)
		{
			var extTool = _ClashTool as CmExtClashTools;
			if (extTool == null) return;
			var cmPoints = new List<Point3D>(points.Length);
			foreach (CwDouble3D point in points)
				cmPoints.Add(CwConvert.ToPoint3D(point));
			extTool.AddSourcePoints(cmPoints);
		}
	}
}
