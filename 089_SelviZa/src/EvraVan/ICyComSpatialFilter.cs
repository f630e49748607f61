/*
 * Spatial filter configured by adding clip planes, either as a VARIANT-wrapped plane through
 * AddClipPlane or as a typed S_CyPlane by reference through AddClipPlaneEx.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[TypeLibType(0x1040)]
	[ComConversionLoss]
	[Guid("A689DBCD-52F8-45B8-ABCE-B3CFBEA50D91")]
	[ComVisible(true)]
	public interface ICyComSpatialFilter
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void AddClipPlane([In][MarshalAs(UnmanagedType.Struct)] ref object SCyPlane_pPlane);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void AddClipPlaneEx([In] ref S_CyPlane pPlane);
		/// <summary>
		/// TypeLibFunc(1) marks this member restricted, which hides it from type library browsers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		[TypeLibFunc(1)]
		void _GetFilterPtr([Out] IntPtr pHandle);
	}
}
