/*
 * Raw-pointer companions to the COM interfaces, moving points in batches through caller-owned
 * buffers instead of one call per element. Every pointer method is unsafe, so callers need an
 * unsafe context and must pin managed arrays with fixed for the whole call.
 */
using System;

namespace SelviZa.CloudWorx.Interface.Native
{
	using SelviZa.CloudWorx.Interface;
	using System.Reflection;
	using System.Runtime.InteropServices;

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70645-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwProjectEx
	{
		unsafe void SetExternalPoints2(int p_numPoint, double* p_points, int p_pointSize, CwRGBA p_color);

		bool ContainsPceClouds();
		bool ContainsImpClouds();

		bool SetScanVisible(ICwScan p_scan, bool p_visible);
		bool SetPointBaseVisible(ICwPointCloud p_pointCloud, bool p_visible);

		void SelectScanWorlds(int[] p_selection);

		int GetNumPoints();
		int GetNumVisiblePoints();

		/// <summary>
		/// Returns long where GetNumPoints returns int, so it can hold counts above int.MaxValue
		/// (2,147,483,647).
		/// </summary>
		long GetPointCount();

		bool HasIntensity();
		bool HasColor();
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705b9-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwPointEnumeratorEx
	{
		unsafe int MoveNextBatch(int p_maxSize, double* p_points);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705bd-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwPointBinaryEnumeratorEx
	{
		/// <summary>
		/// Fills up to four parallel buffers in one call. Taking CwRGBA* requires CwRGBA to be an
		/// unmanaged struct.
		/// </summary>
		unsafe int MoveNextBatch(int p_maxSize, double* p_points, float* p_intensities, CwRGBA* p_colors, float* p_normals);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705b5-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwCellEnumeratorEx
	{
		unsafe int MoveNextBatch(int p_maxSize, double* p_points);
	}
}
