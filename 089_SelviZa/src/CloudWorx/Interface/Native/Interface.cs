/*
 * Declares three COM-visible dual interfaces, each pinned to a fixed GUID, for native clients.
 * They cover fetching a rendered bitmap with depth data, streaming point batches with colors and
 * level-of-detail counts, and node operations: creating shortcuts, creating modelspace views and
 * renaming. The pointer parameters are raw buffers supplied by the caller, so the caller owns that
 * memory.
 */
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.CloudWorx.Utils;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.CycloneModel.GeomFacet;
using SelviZa.CycloneModel.Geometry.Exchange;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.Licensing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.Interface.Native {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[GuidAttribute("7bb705c1-7017-318f-e297-557e6b3b577a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ICwRenderAsBitmapEx {
		/// <summary>
		/// Width and height come back as out values, while pixel and depth data go into the
		/// caller's two pointers.
		/// </summary>
		unsafe bool GetBitmap2(int p_quick,out int p_bitmapWidth,out int p_bitmapHeight,byte* p_bitmapData,float* p_depthData);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[GuidAttribute("7bb705c5-7017-318f-e297-557e6b3b577a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ICwRenderPointsEx {
		unsafe int MoveNextBatch(int p_maxSize,double* p_points,CwRGBA* p_colors);
		/// <summary>
		/// Takes the same arguments as MoveNextBatch, plus two out values for a level-of-detail
		/// change index and count.
		/// </summary>
		unsafe int MoveNextBatch2(int p_maxSize,double* p_points,CwRGBA* p_colors,out int p_lodChangeIndex,out int p_lodChangeCount);
		unsafe int GetLodCounts2(int p_maxSize,int* p_lods);
	}
}

namespace SelviZa.CloudWorx.Utils {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[GuidAttribute("7bb705a9-7017-318f-e297-557e6b3b577a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ICwStorageUtils {
		/// <summary>
		/// Returns a new ICwNode built from the given node, as CreateModelspaceView also does.
		/// </summary>
		ICwNode CreateShortcut(ICwNode p_node);
		ICwNode CreateModelspaceView(ICwNode p_node);
		void Rename(ICwNode p_node,String p_name);
	}
}

