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
  [Guid( "7bb7040d-7017-318f-e297-557e6b3b577a" )]
  public interface ICwProgressMonitor
  {
    void RegisterCallback( ICwProgressUpdaterSink p_sink );
    bool WaitOne( int p_milliSecondsTimeout );
    object GetResult();
    ProgressState GetState();
    double GetFractionDone();
    void Cancel();
  }
}
