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
  [Guid( "7bb704dd-7017-318f-e297-557e6b3b577a" )]
  public interface ICwRectangularBox : ICwSurface
  {
    CwDouble3D Size { get; }
  };
}
