/*
 * Provides a licensed factory that builds color mapping objects for each mode and returns them
 * through ICwColorMapping. Construction validates a license first. Each create method then returns
 * a fresh CwIntensityMapping, CwElevationMapping or CwDistanceMapping. GetName supplies the name
 * that CwFactory.Name reports.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;

using SelviZa.Licensing;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwColorMappingFactory implements a class factory interface which is capable creation
	/// new instances of color mapping classes and associating them with a CwColorMapping interface.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwColorMappingFactory ) )]
	[Obfuscation( Exclude = true, ApplyToMembers = false )]
    [LicenseProvider( typeof( AuthorizationComponent ) )]
	public class CwColorMappingFactory : CwFactory, ICwColorMappingFactory, IModuleLicensing
	{
		public const string ClassName = "ColorMap";

        public string LicenseModuleName
        {
            get { return "CWSDK"; }
        }

		#region Construction

		protected override string GetName()
		{
			return ClassName;
		}
		/// <summary>
		/// LicenseManager.Validate throws when no valid license is found for this type through the
		/// AuthorizationComponent provider, so no factory can exist without one. The empty using
		/// block only disposes the returned license right away.
		/// </summary>
		public CwColorMappingFactory()
		{
            // The context must be set before Validate so that the check runs against
            // LicenseUtilities.License.
            LicenseManager.CurrentContext = LicenseUtilities.License;
            using( LicenseManager.Validate( GetType(), this ) )
            {
            }			
		}

		#endregion
	
		#region Color Mapping Object Creation Support

		/// <summary>
		/// Unspecified and true-color maps differ only in the mode passed to the same
		/// CwIntensityMapping constructor. The scheme and the min/max range pass through unchanged.
		/// </summary>
		public ICwColorMapping CreateUnspecifiedColor( ColorMappingScheme scheme, double minMapValue, double maxMapValue )
		{
			CwColorMapping colormap = new CwIntensityMapping( ColorMappingMode.Unspecified, scheme, minMapValue, maxMapValue );
			return colormap;
		}

		public ICwColorMapping CreateTrueColor( ColorMappingScheme scheme, double minMapValue, double maxMapValue )
		{
			CwColorMapping colormap = new CwIntensityMapping( ColorMappingMode.ColorFromScanner, scheme, minMapValue, maxMapValue );
			return colormap;
		}

		/// <summary>
		/// Single-color maps use the CwIntensityMapping overload that takes only the color.
		/// </summary>
		public ICwColorMapping CreateSingleColor( CwRGBA color )
		{
			CwColorMapping colormap = new CwIntensityMapping( color );
			return colormap;
		}

		public ICwColorMapping CreateIntensityMap( ColorMappingScheme scheme, double minMapValue, double maxMapValue )
		{
			CwColorMapping colormap = new CwIntensityMapping( scheme, minMapValue, maxMapValue );
			return colormap;
		}

		/// <summary>
		/// Origin and normal arrive as CwDouble3D and are converted inside the mapping's
		/// constructor.
		/// </summary>
		public ICwColorMapping CreateElevationMap( ColorMappingScheme scheme, double start, double delta, CwDouble3D origin, CwDouble3D normal )
		{
			return new CwElevationMapping( scheme, start, delta, origin, normal );
		}
		
		public ICwColorMapping CreateDistanceMap( ColorMappingScheme scheme, double start, double delta, CwDouble3D origin )
		{
			return new CwDistanceMapping( scheme, start, delta, origin );
		}

		#endregion
	}
}
