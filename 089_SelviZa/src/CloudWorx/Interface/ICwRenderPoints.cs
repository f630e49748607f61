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
  [Guid( "7bb704a5-7017-318f-e297-557e6b3b577a" )]
  public interface ICwRenderPoints : ICwRenderer
  {
    void Reset();
    bool MoveNext();
    ICwPointVisualBlock Current { get; }

    void BeginDraw( DrawPurpose p_purpose, int p_parameter );
    int  MoveNext2( [In][Out] double[] p_points, [In][Out] CwRGBA[] p_colors );
    int MoveNext3([In][Out] double[] p_points, [In][Out] CwRGBA[] p_colors, out int p_lodChangeIndex, out int p_lodChangeCount );

    int  GetLodCounts( [In][Out] int[] p_lods );
    void BeginDrawWithClipping( DrawPurpose p_purpose, int p_parameter, ICwClipping p_clipping );
  };
}
