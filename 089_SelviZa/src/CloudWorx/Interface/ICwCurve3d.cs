using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
  /// <summary>
  /// A 3D curve: the common interface of lines, arcs, ellipses and polylines.
  /// </summary>
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  public interface ICwCurve3d : ICwGeometricObj
  {
  };
}
