/*
 * Level-of-detail query over a point view: each call takes an error threshold, a frustum, a
 * spatial filter and desired and maximum point counts. It returns two collections: the added cache
 * blocks and the ids of removed blocks.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[Guid("154CE488-46C7-4C11-B0EA-C4EE6FC43445")]
	[TypeLibType(0x1040)]
	[ComVisible(true)]
	public interface ICyComPointViewLodQuery
	{
		/// <summary>
		/// Takes the frustum as a VARIANT-wrapped object; ProcessLodQueryEx below takes the same
		/// value as a typed S_CyFrustum3d by reference.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProcessLodQuery([In] double projectedErrorThreshold, [In][MarshalAs(UnmanagedType.Struct)] ref object SCyFrustum3d_pFrustum, [In][MarshalAs(UnmanagedType.Interface)] CyComSpatialFilter pSpatialFilter, [In] int desiredNumPoints, [In] int maxNumPoints, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionComPointCacheBlock pAddedBlocks, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionDbRefs pRemovedBlocks);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void ProcessLodQueryEx([In] double projectedErrorThreshold, [In] ref S_CyFrustum3d pFrustum, [In][MarshalAs(UnmanagedType.Interface)] CyComSpatialFilter pSpatialFilter, [In] int desiredNumPoints, [In] int maxNumPoints, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionComPointCacheBlock pAddedBlocks, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionDbRefs pRemovedBlocks);
		/// <summary>
		/// Same as ProcessLodQueryEx, with an extra minSpacing argument placed before the frustum.
		/// </summary>
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProcessLodQueryExA([In] double projectedErrorThreshold, [In] double minSpacing, [In] ref S_CyFrustum3d pFrustum, [MarshalAs(UnmanagedType.Interface)][In] CyComSpatialFilter pSpatialFilter, [In] int desiredNumPoints, [In] int maxNumPoints, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionComPointCacheBlock pAddedBlocks, [MarshalAs(UnmanagedType.Interface)][Out] out CyCollectionDbRefs pRemovedBlocks);
	}
}
