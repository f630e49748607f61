using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Collection of spatially close points.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70539-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCluster
	{
		/// <summary>
		/// Orientation of the cluster.
		/// </summary>
		CwQuat4D Rotation { get; }

		/// <summary>
		/// Center of the cluster.
		/// </summary>
		CwDouble3D Center { get; }

		/// <summary>
		/// Size of the cluster.
		/// </summary>
		CwDouble3D Size { get; }

		/// <summary>
		/// Number of points contained in this cluster.
		/// </summary>
		int PointCount { get; }

		/// <summary>
		/// Access points as enumerator supplying the iPointIterator interface.
		/// </summary>
		/// <returns>Access to points enumerator.</returns>
		ICwPointEnumerable GetInterferingPoints();

		/// <summary>
		/// Access to the X axis of the box rotated by the cluster rotation.
		/// </summary>
		CwDouble3D XAxis { get; }

		/// <summary>
		/// Access to the Y axis of the box rotated by the cluster rotation.
		/// </summary>
		CwDouble3D YAxis { get; }

		/// <summary>
		/// Access to the Z axis of the box rotated by the cluster rotation.
		/// </summary>
		CwDouble3D ZAxis { get; }

		/// <summary>
		/// Coordinate of specific corner of the cluster box.
		/// </summary>
		/// <param name="p_index">Index of the corner to query.</param>
		/// <returns>The coordinates of the specified box corner.</returns>
		CwDouble3D GetCorner(BoxCornerMask p_index);
	}
}
