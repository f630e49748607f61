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
  [Guid( "7bb7062d-7017-318f-e297-557e6b3b577a" )]
  public interface ICwRenderPointBlocks : ICwRenderer
  {
    int[] CurrentBlockIds { get; } 
    bool RequestBlockChanges( out int[] p_addedBlocks, out int[] p_modifiedBlocks, out int[] p_removedBlocks );
    ICwPointVisualBlockEnumerable GetVisualBlocks( int p_blockId );
    int GetLoadSize( int p_blockId );
    ICwPointVisualBlockEnumerable GetVisualBlocks2( int p_blockId, int p_densityLevel, double p_minSpacing);
  }
}
