using System;
using SelviZa.CloudWorx.Cyclone.Com;
using EvraVan;
using SelviZa.PrivateUtilities;
using SelviZa.LinearAlgebra;
using System.Security.Permissions;
using System.Security;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	/// <summary>
	/// Static wrappers over ICyModelSpaceTools: each converts the reference, calls the Ex method,
	/// and on any exception logs it and returns an empty CmDbRef or false.
	/// </summary>
	public class CmModelSpaceTools
	{
		#region Static Methods
		#region Public Methods
		/// <summary>
		/// When a Click Cloud is populated as a Point Set which has the exact same data 
		/// as a scan, than the Point Set has a link in the internal data to the scan,
		/// called Base Scan in MScan API, for this function.
		/// This function means: The Click Cloud holds the same data as a certain scan,
		/// namely rScanRef.
		/// </summary>
		public static CmDbRef FindCorrespondingPointBaseInModelSpace(ICyModelSpaceTools iModelSpaceTools, CmDbRef rScanRef)
		{
			try
			{
				// The Ex methods take the reference by ref, so the cast result is held in a local
				// first.
				S_CyDbRef sCySCanRef = (S_CyDbRef)rScanRef;
				return new CmDbRef(iModelSpaceTools.FindCorrespondingPointBaseInModelSpaceEx(ref sCySCanRef));
			}
			catch (Exception ex)
			{
				CmLog.WriteException("Exception in MSTools.FindCorrespondingPointBaseInModelSpace.", ex);
				// Callers tell failure apart only by this default-constructed reference.
				return new CmDbRef();
			}
		}//FindCorrespondingPointBaseInModelSpace()

		/// <summary>
		/// If the Scan is populated, you can ask for the corresponding populated data in the PointSet.
		/// </summary>
		public static bool IsScanPopulated(ICyModelSpaceTools iModelSpaceTools, CmDbRef rScanRef, out CmDbRef rPointSetRef)
		{
			try
			{
				S_CyDbRef sCySCanRef = (S_CyDbRef)rScanRef;
				S_CyDbRef sCyRPointSetRef;
				bool result = iModelSpaceTools.IsScanPopulatedEx(ref sCySCanRef, out sCyRPointSetRef);
				// The out reference is set on both paths, so callers can read it even when the
				// result is false.
				rPointSetRef = new CmDbRef(sCyRPointSetRef);
				return result;
			}
			catch (Exception ex)
			{
				CmLog.WriteException("Exception in MSTools.IsScanPopulated.", ex);
				// On exception the out reference is reset to empty so it is always assigned.
				rPointSetRef = new CmDbRef();
				return false;
			}
		}//IsScanPopulated()

		/// <summary>
		/// When you have a scan as a child of a scan you can find the top-most parent of this scan.
		/// (Click Cloud of Saved Point).
		/// </summary>
		/// <param name="rScanRef">The db-reference to the child scan, which topmost parent scan should be found</param>
		/// <returns>returns the db-reference to the topMost parent scan</returns>
		public static CmDbRef ParentScanWorldOfScan(ICyModelSpaceTools iModelSpaceTools, CmDbRef rScanRef)
		{
			try
			{
				S_CyDbRef sCySCanRef = (S_CyDbRef)rScanRef;
				return new CmDbRef(iModelSpaceTools.ParentScanWorldOfScanEx(ref sCySCanRef));
			}
			catch (Exception ex)
			{
				CmLog.WriteException("Exception in MSTools.ParentScanWorldOfScan.", ex);
				return new CmDbRef();
			}
		}//ParentScanWorldOfScan()

		/// <summary>
		/// Populates the first point set you can find for this scan - or the one that is already populated.
		/// </summary>
		/// <param name="rScanRef">The scan, which points shall be populated</param>
		/// <returns>The reference to the populated pointset.</returns>
		public static CmDbRef PopulateScan(ICyModelSpaceTools iModelSpaceTools, CmDbRef rScanRef)
		{
			try
			{
				S_CyDbRef sCySCanRef = (S_CyDbRef)rScanRef;
				return new CmDbRef(iModelSpaceTools.PopulateScanEx(ref sCySCanRef));
			}
			catch (Exception ex)
			{
				CmLog.WriteException("Exception in MSTools.PopulateScan.", ex);
				return new CmDbRef();
			}
		}//PopulateScan()

		/// <summary>
		/// If the scan has a click cloud child then this function will delete the Click Cloud (point set)
		/// </summary>
		/// <param name="rScanRef">The scan which point set should be deleted.</param>
		public static void UnpopulateScan(ICyModelSpaceTools iModelSpaceTools, CmDbRef rScanRef)
		{
			try
			{
				S_CyDbRef sCYScanRef = (S_CyDbRef)rScanRef;
				// Failures are only logged; the caller gets no signal that nothing was deleted.
				iModelSpaceTools.UnpopulateScanEx(ref sCYScanRef);

			}
			catch (Exception ex)
			{
				CmLog.WriteException("Exception in MSTools.UnpopulateScan.", ex);
			}
		}//UnpopulateScan()
		#endregion Public Methods
		#endregion Static Methods
	}//class CmModelSpaceTools
}
