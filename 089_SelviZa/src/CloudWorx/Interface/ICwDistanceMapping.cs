using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Mapping scheme with respect to a certain point in distance or in height from a reference plane.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [GuidAttribute("7bb7042d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwDistanceMapping : ICwColorMapping
	{
		/// <summary>Staring value for distance measure to this reference point.Same unit as coordinate system.</summary>
		double DistanceStart
		{
			// DistanceStart and DistanceDelta are in coordinate-system units. For example, start 0
			// and delta 0.5 give bands at 0, 0.5, 1.0 and so on from Center.
			get;
			set;
		}

		/// <summary>Delta to add to distance measure to this reference point for each band.Same unit as coordinate system.</summary>
		double DistanceDelta
		{
			get;
			set;
		}

		/// <summary>
		/// Reference point.
		/// </summary>
		CwDouble3D Center
		{
			// Center matches the origin argument of CreateDistanceMap. Changing it moves the
			// reference point for every band.
			get;
			set;
		}
	}
}
