/*
 * Static point query: Query takes a spatial filter, a point limit and a minimum spacing, and hands
 * back a CyComPointData through the out parameter for reading with MoveNext.
 */
namespace EvraVan
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;

	[ComImport]
	[TypeLibType(0x1040)]
	[Guid("90410419-B507-4D2D-B154-62EC0F4EB581")]
	[ComVisible(true)]
	public interface ICyComPointQuery
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Query([In][MarshalAs(UnmanagedType.Interface)] CyComSpatialFilter pSpatialFilter, [In] int maxNumPoints, [In] double minSpacing, [Out][MarshalAs(UnmanagedType.Interface)] out CyComPointData ppPointData);
	}
}
