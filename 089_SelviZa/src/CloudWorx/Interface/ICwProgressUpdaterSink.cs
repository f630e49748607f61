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
  [Guid( "7bb70409-7017-318f-e297-557e6b3b577a" )]
  public interface ICwProgressUpdaterSink
  {
    void OnRunning( double p_fractionDone );
    void OnDone();
    void OnCancel();
    void OnFail();
    bool IsCanceling { get; }
    void OnSetTitle( string p_title );
    void OnSetMessage( string p_message );
  }
}
