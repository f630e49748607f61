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
  [Guid( "7bb70459-7017-318f-e297-557e6b3b577a" )]
  public interface ICwQueryConstraint
  {
    int CountLimit { get; set; }
    bool CacheOnly { get; set; }
    double MinSpacing { get; set; }
    int DensityReductionLevel { get; set; }
    bool VisibleOnly { get; set; }

    void AddFilter( ICwClipping p_clipping );
    void AddView( ICwViewCamera p_camera );
  };
}
