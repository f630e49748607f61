/*
 * Entry point for a point view: it converts between int point set ids and S_CyDbRef references,
 * and it creates spatial filters and the LOD, PCE and static query objects. It also hides point
 * sets and reports available types, the intensity range and the cloud bounding box. A filter from
 * AllocateSpatialFilter is the argument type the query methods take.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[Guid("D90C6CB4-13D3-4AAD-92D5-E1722E830A5C")]
	[TypeLibType(0x1040)]
	[ComConversionLoss]
	[ComVisible(true)]
	public interface ICyComPointViewMgr
	{
		/// <summary>
		/// PointIdToRef and PointRefToId wrap the reference in a VARIANT; the Ex pair below uses
		/// the S_CyDbRef struct directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object PointIdToRef([In] int psId);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int PointRefToId([In][MarshalAs(UnmanagedType.Struct)] ref object SCyDbRef_pRef);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CyComSpatialFilter AllocateSpatialFilter();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CyComPointViewLodQuery AllocateLodQuery([In] int DesiredTypes);
		/// <summary>
		/// hide is an int flag and pRefArray a VARIANT passed by reference that holds the point
		/// sets to act on.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HidePointSets([In] int hide, [In][MarshalAs(UnmanagedType.Struct)] ref object pRefArray);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		S_CyDbRef PointIdToRefEx([In] int psId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		int PointRefToIdEx([In] ref S_CyDbRef pRef);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(1)]
		[DispId(13)]
		void _GetPointViewMgrPtr([Out] IntPtr pHandle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CyComPointViewQueryPce AllocateQueryPce([In] int DesiredTypes);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CyComPointQuery CreateStaticQuery([In] int DesiredTypes);

		int AvailableTypes { get; }
		double MinIntensity { get; }
		double MaxIntensity { get; }
		S_CyBbox3d CloudBoundingBoxEx { get; }
	}
}
