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
  [Guid( "7bb70481-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPointRecord
  {
    bool HasPoint { get; }
    bool HasIntensity { get; }
    bool HasColor { get; }
    bool HasNormal { get; }

    CwDouble3D Point { get; }
    float Intensity { get; }
    CwRGBA Color { get; }
    CwDouble3D Normal { get; }

    int BlockId { get; }
  };
}
