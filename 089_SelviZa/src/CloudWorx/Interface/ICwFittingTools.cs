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
  [Guid( "7bb705c9-7017-318f-e297-557e6b3b577a" )]
  public interface ICwFittingTools
  {
    ICwPlane FitPlane( ICwPointEnumerable p_points, double p_rmsError );
    ICwCylinder FitCylinder( ICwPointEnumerable p_points , double p_rmsError );
    ICwPlanarPatch FitPatch( ICwPointEnumerable p_points , PatchResultShape p_resultType , double p_rmsError );
    ICwPlane GrowPlane( CwDouble3D[] p_seeds , double p_rmsError );
    ICwCylinder GrowCylinder( CwDouble3D[] p_seeds , double p_rmsError );
    ICwPlanarPatch GrowPatch( CwDouble3D[] p_seeds , PatchResultShape p_resultType , double p_rmsError );
    ICwFlange GrowFlange( CwDouble3D[] p_seeds , CwDouble3D p_axisReference, double p_rmsError );
    bool ConnectCylinders( CwDouble3D[] p_endPoints , double[] p_radii , out CwDouble3D[] p_points , out double p_radius );
    ICwStdShapeExtrusion FitSteel( ICwPointEnumerable p_points , string p_sectionType , double p_rmsError );
    ICwStdShapeExtrusion GrowSteel( CwDouble3D[] p_seeds , string p_sectionType , double p_rmsError );
  };
}
