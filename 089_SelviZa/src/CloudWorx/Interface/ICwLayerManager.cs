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
  [Guid( "7bb70541-7017-318f-e297-557e6b3b577a" )]
  public interface ICwLayerManager
  {
    int Count { get; }
    int Current { get; }
    ICwLayer this[int p_index] { get; }
  }

  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb7043d-7017-318f-e297-557e6b3b577a" )]
  public interface ICwLimitBox : ICwClipping
  {
    CwQuat4D Rotation { get; }
    CwDouble3D Center { get; }
    CwDouble3D Size { get; }
    CwDouble3D XAxis { get; }
    CwDouble3D YAxis { get; }
    CwDouble3D ZAxis { get; }
    CwDouble3D GetCorner( BoxCornerMask p_index );
  }
}
