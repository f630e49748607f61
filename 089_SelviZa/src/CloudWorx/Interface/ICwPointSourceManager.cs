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
  [Guid( "7bb7054d-7017-318f-e297-557e6b3b577a" )]
  public interface ICwPointSourceManager
  {
    int Count { get; }
    ICwPointSource this[int p_index] { get; }
    void DeleteAt( int p_index );
    int OpenPointSource( string p_connectionString, CwRigidTxf p_txf, double p_scale );
  }
}
