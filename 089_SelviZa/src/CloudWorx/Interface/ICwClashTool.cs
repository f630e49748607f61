using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Clash detection between the integrated pointcloud and the specified geometry.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70465-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClashTool : IDisposable
	{
		/// <summary>
		/// Define source points for clash detection.
		/// </summary>
		/// <param name="p_flags">Definition of source points (maximum density,adaptive points,boundary points)</param>
		void SetSourcePoints(int p_flags);

		/// <summary>
		/// Add new point to source points.
		/// </summary>
		/// <param name="points">Source points to add.</param>
		void AddSourcePoints(CwDouble3D[] points);

		/// <summary>
		/// Set geometry to detect clash with.
		/// </summary>
		/// <param name="p_geometries">Collection of geometries.</param>
		void SetSourceGeometry(ICwGeometricObj[] p_geometries);

		/// <summary>Set file containing the geometries to build clash detections with</summary>
		/// <param name="p_cxgFile">Path to the cxg file to be used for geometry.</param>
		void SetSourceGeometryFile(string p_cxgFile);

		/// <summary>Get set minimal tolerance; default value is 0.0.</summary>
		/// <remarks>
		/// A point must have at least these distance to be considered as interference.
		/// In mm.
		/// </remarks>
		double MinTolerance
		{
			// The value is in millimetres, while other distances in the API follow the coordinate
			// system. Convert units before assigning it.
			get;
			set;
		}

   
		/// <summary>
		/// Spatial selection criterions.
		/// </summary>
		/// <remarks>
		/// Each cluster per 2m cube must contain at least this amount of points to be considered as
		/// interference.  Default is 5.
		/// </remarks>
		double DistanceThreshold
		{
			// The summary says this is a per-cluster point count in each 2 m cube, default 5, yet
			// the property is typed as a double.
			get;
			set;
		}

		/// <summary>
		/// Selection criterias based on density.
		/// </summary>
		/// <remarks>
		/// At least this percentage of each cluster must contain interfering points.  Default is 70.0.
		/// </remarks>
		double DensityThreshold
		{
			// This is a percentage on a 0 to 100 scale with a default of 70.0, not a 0 to 1
			// fraction.
			get;
			set;
		}
   
		/// <summary>Color of interfering points.</summary>
		CwRGBA InterferingPointColor 
		{ 
			// InterferingPointColor marks the clash points in the result. Whether the original
			// points stay visible is controlled separately by HideOriginalPoints.
			get; 
			set; 
		}

		/// <summary>Specifies what kind of interfering points shall be kept in database.</summary>
		int InterferingPointMode
		{
			// InterferingPointMode is a plain int with no enum attached, so the valid values are
			// defined by the implementation.
			get;
			set;
		}

		/// <summary>Toggle flag to hide original points after clash detection.</summary>
		bool HideOriginalPoints
		{
			// HideOriginalPoints only acts "after clash detection", so set it before calling
			// Execute or ExecuteAndMonitor.
			get;
			set;
		}
		/// <summary>
		/// Clash detection.
		/// </summary>
		/// <returns>A progress monitor for the clash detection calculation.</returns>
		ICwProgressMonitor ExecuteAndMonitor();

		/// <summary>
		/// Clash detection.
		/// </summary>
		/// <returns>Results of clash detection - collision flag, clusters of interfering points.</returns>
		ICwClashResult Execute();
	}
}
