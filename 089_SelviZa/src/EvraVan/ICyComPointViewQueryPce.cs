/*
 * PCE counterpart of the LOD query: it takes the same threshold, frustum, filter and point counts,
 * but returns PCE cache blocks and a CyCollectionPceBlockIds of removed ids.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[Guid("971D8B82-E66A-4C99-91B5-A5A80262C86E")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyComPointViewQueryPce
	{
		/// <summary>
		/// The frustum arrives as a VARIANT-wrapped object here and as a typed S_CyFrustum3d
		/// reference in ProcessQueryPceEx; both fill the same two out collections.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProcessQueryPce([In] double projectedErrorThreshold, [In][MarshalAs(UnmanagedType.Struct)] ref object SCyFrustum3d_pFrustum, [In][MarshalAs(UnmanagedType.Interface)] CyComSpatialFilter pSpatialFilter, [In] int desiredNumPoints, [In] int maxNumPoints, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionComPointCacheBlockPce pAddedBlocks, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionPceBlockIds pRemovedBlocks);
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProcessQueryPceEx([In] double projectedErrorThreshold, [In] ref S_CyFrustum3d pFrustum, [In][MarshalAs(UnmanagedType.Interface)] CyComSpatialFilter pSpatialFilter, [In] int desiredNumPoints, [In] int maxNumPoints, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionComPointCacheBlockPce pAddedBlocks, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionPceBlockIds pRemovedBlocks);
	}
}
