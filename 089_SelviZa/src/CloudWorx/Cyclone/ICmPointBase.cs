using System;
using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Common view of a scan or point cloud stored in the database.
	/// </summary>
	public interface ICmPointBase
	{  
		/// <summary>
		/// Get the database reference of this point base
		/// </summary>
		ComTypes.CmDbRef	Ref { get; }

		/// <summary>
		/// Reference of the scan this point base comes from.
		/// </summary>
		ComTypes.CmDbRef	ScanRef { get; }

		string	Name { get; }
		
		/// <summary>
		/// Get the total number of points in this point base.
		/// </summary>
		long	PointCount { get; }
		
		/// <summary>
		/// Get the type of this point base, e.g. scan or point cloud
		/// </summary>
		int	Type { get; }

		/// <summary>
		/// Get or set visibility
		/// </summary>
		bool	IsVisible { get; set; }
	}
}
