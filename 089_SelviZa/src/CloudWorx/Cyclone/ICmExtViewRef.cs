/*
 * Two contracts: one external view reference whose flags are read and written by bit mask, and a
 * collection of these references. The collection is addressed by index, with search, insertion and
 * removal keyed by a CmDbRef view reference.
 */
using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using CoreTypes = SelviZa.CycloneModel.Core;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CycloneModel ExtViewRef
	/// </summary>
	public interface ICmExtViewRef
	{
		bool	GetFlag (int mask);
		void	SetFlag (int mask, bool flag);
	}

	/// <summary>
	/// Wrapper for CycloneModel ExtViewRefs
	/// </summary>
	public interface ICmExtViewRefs
	{
		int 		Count { get; }
		
		CmExtViewRef	GetExtView (int index);

		int 		FindMSView (ComTypes.CmDbRef viewRef);

		int 		Insert (CmExtViewRef extView);

		int 		RemoveMSView (ComTypes.CmDbRef viewRef);
	}
}
