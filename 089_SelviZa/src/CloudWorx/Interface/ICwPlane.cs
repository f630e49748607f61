using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#if EpcProxyNoSigning
using System.Reflection.Emit;
#else
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
#endif

namespace SelviZa.CloudWorx.Interface
{
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb70515-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPlane
  {
    CwQuat4D Abcd { get; }
    CwDouble3D Normal { get; }
    CwDouble3D Origin { get; }
  }


  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb70629-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPlaneWithBasis : ICwPlane
  {
    CwDouble3D FirstOrt { get; }
  }
}
