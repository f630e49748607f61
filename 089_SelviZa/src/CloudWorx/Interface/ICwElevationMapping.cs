using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Color mapping that considers the distance from a certain plane.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [GuidAttribute("7bb70429-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwElevationMapping : ICwColorMapping
	{
		/// <summary>Staring value for distance measure to this reference point.Same unit as coordinate system.</summary>
		double ElevationStart
		{
			// ElevationStart and ElevationDelta are in coordinate-system units. For example, start
			// 10 and delta 2 give bands at 10, 12, 14 along ReferenceNormal.
			get;
			set;
		}

		/// <summary>Delta to add to distance measure to this reference point for each band.Same unit as coordinate system.</summary>
		double ElevationDelta
		{
			get;
			set;
		}

		/// <summary>
		/// Transformation of reference plane.
		/// </summary>
		CwDouble3D ReferenceOrigin
		{
			// ReferenceOrigin and ReferenceNormal together define the reference plane, as the
			// origin and normal arguments of CreateElevationMap do.
			get;
			set;
		}

		/// <summary>
		/// Transformation of reference plane.
		/// </summary>
		CwDouble3D ReferenceNormal
		{
			// The interface does not say whether ReferenceNormal must be unit length, so height
			// scaling depends on the implementation.
			get;
			set;
		}
	}
}
