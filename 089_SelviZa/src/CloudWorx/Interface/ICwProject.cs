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
  [Guid( "7bb70495-7017-318f-e297-557e6b3b577a" )]
  public interface ICwProject : IDisposable
  {
    bool ContentsChanged { get; set; }
    void Close();
    ICwPointSourceManager PointSources { get; }
    ICwClippingManager Clippings { get; }
    ICwDemolishManager Demolishes { get; }
    ICwLayerManager Layers { get; }
    ICwUcsManager UCSes { get; }

    ICwColorMapping ColorMapping { get; set; }
    ICwPreferences Preferences { get; set; }

    CwBox3D StaticPointRange { get; }
    CwBox3D PointRange { get; }
    CwBox3D PointVisualRange { get; }
    CwBox3D CompactVisualRange { get; }
    bool HasVisualPoints { get; }
    CwDouble2D IntensityRange { get; }
    bool HidePoints { get; set; }
    bool CanPickPoints { get; set; }

    ICwPointRecord PickPointWithRay( ICwPickRay p_pickRay );
    ICwPointRecord PickPointNearSeed( CwDouble3D p_point, double p_pickTolerance );
    ICwPointRecord PickPointOnSurfaceWithRay( ICwPickRay p_pickRay );
    ICwQueryConstraint CreateQuery();
    ICwPointEnumerable QueryPoints( ICwQueryConstraint p_filter );
    PropertyMask GetPropertyTypes();
    ICwPointBinaryEnumerator QueryProperties( ICwQueryConstraint p_filter, PropertyMask p_properties );
    ICwScanWorldEnumerable EnumerateScanWorlds();
    ICwUnifiedPointCloudEnumerable EnumerateUnifiedPointClouds();
    ICwProgressUpdaterSink ProgressCallback { set; }
    void SetExternalPoints( CwDouble3D[] p_points, int p_pointSize, CwRGBA p_color );
  }
}
