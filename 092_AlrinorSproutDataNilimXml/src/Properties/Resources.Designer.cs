using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Alrinor.Sprout.Data.NilimXml.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Alrinor.Sprout.Data.NilimXml.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string DataFormat_NILIM => ResourceManager.GetString("DataFormat_NILIM", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_I => ResourceManager.GetString("Japan_Plane_Rectangular_CS_I", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_II => ResourceManager.GetString("Japan_Plane_Rectangular_CS_II", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_III => ResourceManager.GetString("Japan_Plane_Rectangular_CS_III", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_IV => ResourceManager.GetString("Japan_Plane_Rectangular_CS_IV", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_IX => ResourceManager.GetString("Japan_Plane_Rectangular_CS_IX", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_V => ResourceManager.GetString("Japan_Plane_Rectangular_CS_V", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_VI => ResourceManager.GetString("Japan_Plane_Rectangular_CS_VI", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_VII => ResourceManager.GetString("Japan_Plane_Rectangular_CS_VII", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_VIII => ResourceManager.GetString("Japan_Plane_Rectangular_CS_VIII", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_X => ResourceManager.GetString("Japan_Plane_Rectangular_CS_X", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XI => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XI", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XII => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XII", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XIII => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XIII", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XIV => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XIV", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XIX => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XIX", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XV => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XV", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XVI => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XVI", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XVII => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XVII", resourceCulture);

		internal static string Japan_Plane_Rectangular_CS_XVIII => ResourceManager.GetString("Japan_Plane_Rectangular_CS_XVIII", resourceCulture);

		internal static string NilimXml_GetDetails_Unknown => ResourceManager.GetString("NilimXml_GetDetails_Unknown", resourceCulture);

		internal static string NilimXml_RoadGM_FileVersion10 => ResourceManager.GetString("NilimXml_RoadGM_FileVersion10", resourceCulture);

		internal static string NilimXml_RoadGM_FileVersion11 => ResourceManager.GetString("NilimXml_RoadGM_FileVersion11", resourceCulture);

		internal static string NilimXml_TSFormControl_FileVersion40 => ResourceManager.GetString("NilimXml_TSFormControl_FileVersion40", resourceCulture);

		internal static string NilimXml_TSFormControl_FileVersion41 => ResourceManager.GetString("NilimXml_TSFormControl_FileVersion41", resourceCulture);

		internal static string SupportedFileType_Name => ResourceManager.GetString("SupportedFileType_Name", resourceCulture);

		internal Resources()
		{
		}
	}
}
