using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CmScan
	/// </summary>
	public interface ICmScan
	{
		/// <summary>
		/// The database reference for this CmScan object
		/// </summary>
		ComTypes.CmDbRef	Ref	{ get; }

		/// <summary>
		/// Display name of the scan.
		/// </summary>
		string	Name	{ get; }
		
		/// <summary>
		/// The row count in the rectangular grid
		/// </summary>
		int	Row	{ get; }

		/// <summary>
		/// The column count in the rectangular grid
		/// </summary>
		int	Column	{ get; }

		/// <summary>
		/// The total number of points in this CmScan
		/// </summary>
		long	PointCount	{ get; }

		/// <summary>
		/// My visibility in the graphical layer
		/// </summary>
		bool	IsVisible	{ get; }

		/// <summary>
		/// Whether the scan has been unified.
		/// </summary>
		bool	IsUnified	{ get; }

		/// <summary>
		/// The bounding box is in polar terms, not Cartesian.
		/// </summary>
		CoreTypes.CmBbox3d	PolarRange { get; }
	}
}
