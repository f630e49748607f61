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
  [Guid("7bb705a5-7017-318f-e297-557e6b3b577a")]
  public interface ICwPointVisualBlock
  {
    CwDouble3D[] Points { get; }
    CwRGBA[]   Colors { get; }
    int Fill { get; }
    int LodChangeIndex { get; }
    int LodChangeCount { get; }
  };

  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb70639-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPointVisualBlockEnumerable
  {
    ICwPointVisualBlockEnumerator GetEnumerator();
  }

  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb7063d-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPointVisualBlockEnumerator
  {
    void Reset();
    bool MoveNext();
    ICwPointVisualBlock Current { get; }
  }
}
