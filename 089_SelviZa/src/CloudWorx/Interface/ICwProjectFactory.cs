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
  [Guid( "7bb70499-7017-318f-e297-557e6b3b577a" )]
  public interface ICwProjectFactory : ICwFactory
  {
    ICwProject Create();
    ICwProject ImportModelSpaceView( string p_connectString, CwRigidTxf p_txf, double p_scale );
    string ImportToDatabase( string ms50FileName, out int importResult );
    ICwProject ImportMultiStation( string ms50FileName, double scale, out int importResult );
    ICwProject ImportMultiStation( string ms50FileName, CwRigidTxf p_txf, double scale, out int importResult );
    ICwProject LoadFromBinary( byte[] p_buffer );
    byte[] SaveAsBinary( ICwProject p_project );
  }
}
