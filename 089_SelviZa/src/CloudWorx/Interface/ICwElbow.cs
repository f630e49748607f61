using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// An elbow <see cref="ICwSurface"/>.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70501-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwElbow : ICwCappable, ICwSurface, ICwGeometricObj
	{
		/// <summary>Radius of curvature for the elbow torus.</summary>
		double MajorRadius { get; }

		/// <summary>Radius of a cross section (always circular).</summary>
		double MinorRadius { get; }

		/// <summary>Number of miter joints.</summary>
		int MiterCount { get; }

		/// <summary>Angle where the elbow curvature ends (minus StartAngle=Span).</summary>
		double EndAngle { get; }
	}
}
