using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary> <see cref="ICwCurve3d"/> representing the arc of a circle in a 3D space.</summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb704c5-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwArc3d : ICwCurve3d, ICwGeometricObj
	{
		/// <summary>Pose of the arc.</summary>
		CwRigidTxf Pose { get; }

		/// <summary>Radius of the arc in global coordinates.</summary>
		double Radius { get; }

		/// <summary>Angle where the arc ends (minus StartAngle=Span).</summary>
		double EndAngle { get; }
	}
}
