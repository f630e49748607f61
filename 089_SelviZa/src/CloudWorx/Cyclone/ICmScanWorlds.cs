using System;
using System.Collections.Generic;
using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	#region CmScanWorld interfaces
	/// <summary>
	/// A scan world: a named registration frame with a rigid transform.
	/// </summary>
	public interface ICmScanWorld
	{
		/// <summary>
		/// The database reference for this CmScanWorld object.
		/// </summary>
		ComTypes.CmDbRef	Ref	{ get; }
		
		string	Name	{ get; }
		
		ComTypes.CmRigidTxf	Txf { get; }
	}
	#endregion
	
	
	/// <summary>
	/// Wrapper for CmScanWorlds class
	/// </summary>
	public interface ICmScanWorlds
	{
		/// <summary>
		/// The Get*Count methods bound the index ranges of the matching Get*Ptr methods, 0 to count
		/// - 1.
		/// </summary>
		int GetScanWorldCount();

		int	GetAllScannerCount();
		
		int	GetPointBaseCount();
		
		CmScanWorld GetScanWorldPtr (int index);
		CmScanner GetAllScannerPtr(int index);
		CmPointBase GetPointBasePtr(int index);

		/// <summary>
		/// Selection determines what GetSelectedScannerCount, GetSelectedScanCount, GetScannerPtr
		/// and GetScanPtr return, so call it before them.
		/// </summary>
		void	Select(int[] selection);
		int		GetSelectedScannerCount();
		int		GetSelectedScanCount();

		/// <summary>
		/// index is a position in the current selection, not in the full list used by
		/// GetAllScannerPtr.
		/// </summary>
		CmScanner GetScannerPtr(int index);
		CmScan GetScanPtr(int index);

		/// <summary>
		/// The Find methods map a database reference to an index in the matching list.
		/// </summary>
		int	FindScanWorld(ComTypes.CmDbRef swRef);
		
		int	FindScanner(ComTypes.CmDbRef scannerRef);
		
		int	FindScannerFromScanWorld(ComTypes.CmDbRef swRef);
		
		int	FindScan(ComTypes.CmDbRef scanRef);

		/// <summary>
		/// Find the point cloud index from a scan reference
		/// </summary>
		/// <param name="scanRef">The scan reference, which should have a DB type of "Scan"</param>
		/// <returns>Index to the Point Cloud in CmPointBases</returns>
		int	FindPointBaseFromScan(ComTypes.CmDbRef scanRef);

		/// <summary>
		/// For a given CmScan index, get its corresponding scanner reference.
		/// </summary>
		bool GetScannerForScan(int index, out ComTypes.CmDbRef scannerRef);

		/// <summary>
		/// Returns false when no transform is found; txf is then not meaningful.
		/// </summary>
		bool GetTransformForCloud(ComTypes.CmDbRef pointSetRef, out ComTypes.CmRigidTxf txf);

		/// <summary>
		/// The two output lists run in parallel: the transform at position i belongs to the scan
		/// world at position i.
		/// </summary>
		bool GetScanWorldsForCloud(ComTypes.CmDbRef pointSetRef, out List<ComTypes.CmDbRef> scanWorldRefs, out List<ComTypes.CmRigidTxf> scanWorldTxfs);

		bool GetScanWorldsOfView(ComTypes.CmDbRef msViewRef, out List<ComTypes.CmDbRef> scanWorldRefs, out List<ComTypes.CmRigidTxf> scanWorldTxfs);

		/// <summary>
		/// The Set* methods take indices and return false on failure instead of throwing.
		/// </summary>
		bool SetScannerFovVisible(int index, bool bVisible);
		
		bool SetScannerFovColor(int index, int fov_color);
		
		bool SetScanVisible(int index, bool bVisible);

		bool SetPointBaseVisible(int index, bool bVisible);

	}
}
