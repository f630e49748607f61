using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary> <see cref="ICwCurve3d"/> representing the arc of an ellipse in a 3D space.</summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb704c9-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwEllipticArc3d : ICwCurve3d, ICwGeometricObj
	{
		/// <summary>Pose of the arc.</summary>
		CwRigidTxf Pose { get; }

		/// <summary>Major Radius of the ellipse in global coordinates.</summary>
		double RadiusX { get; }

		/// <summary>Minor Radius of the ellipse in global coordinates.</summary>
		double RadiusY { get; }

		/// <summary>Angle where the arc begins.</summary>
		double StartAngle { get; }

		/// <summary>Angle where the arc ends(minus StartAngle=Span).</summary>
		double EndAngle { get; }
	}
}
