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
  [Guid( "7bb7048d-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPointBinaryEnumerator
  {
    byte[] Current   { get; }
    bool MoveNext();
    void Reset();
    int RecordSize { get; }
    PropertyMask Properties { get; }
    bool MoveNext( ref CwDouble3D p_point, ref float p_intensity, ref CwRGBA p_color, ref CwDouble3D p_normal  );
  }
}
