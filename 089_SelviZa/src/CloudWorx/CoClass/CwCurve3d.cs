using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// The CwCurve3d CoClass is the base of all 3d curve entities.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwCurve3d ) )]
	public abstract class CwCurve3d : CwGeometricObj, ICwCurve3d
	{
		/// <summary>
		/// Base for 3D curves; the only constructor is protected, so it is created only through
		/// subclasses.
		/// </summary>
		protected CwCurve3d()
		{
		}
	}
}
