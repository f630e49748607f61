namespace Alrinor.Sprout.Data.Oda.Properties
{
	using System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Data.Oda.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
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

		internal static string Company
		{
			get
			{
				return ResourceManager.GetString("Company", resourceCulture);
			}
		}

		internal static string ExportFormat_AutoCad_Dwg
		{
			get
			{
				return ResourceManager.GetString("ExportFormat_AutoCad_Dwg", resourceCulture);
			}
		}

		internal static string ExportFormat_AutoCad_Dxf
		{
			get
			{
				return ResourceManager.GetString("ExportFormat_AutoCad_Dxf", resourceCulture);
			}
		}

		internal static string FileExportSummaryInfo
		{
			get
			{
				return ResourceManager.GetString("FileExportSummaryInfo", resourceCulture);
			}
		}

		internal static string FileVersion_2000
		{
			get
			{
				return ResourceManager.GetString("FileVersion_2000", resourceCulture);
			}
		}

		internal static string FileVersion_2004
		{
			get
			{
				return ResourceManager.GetString("FileVersion_2004", resourceCulture);
			}
		}

		internal static string FileVersion_2007
		{
			get
			{
				return ResourceManager.GetString("FileVersion_2007", resourceCulture);
			}
		}

		internal static string FileVersion_2010
		{
			get
			{
				return ResourceManager.GetString("FileVersion_2010", resourceCulture);
			}
		}

		internal static string FileVersion_2013
		{
			get
			{
				return ResourceManager.GetString("FileVersion_2013", resourceCulture);
			}
		}

		internal static string FileVersion_2018
		{
			get
			{
				return ResourceManager.GetString("FileVersion_2018", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad1_0
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad1_0", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad1_2
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad1_2", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad1_50
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad1_50", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad2_10
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad2_10", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad2_20
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad2_20", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad2_21
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad2_21", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad2_22
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad2_22", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad25
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad25", resourceCulture);
			}
		}

		internal static string FileVersion_AutoCad26
		{
			get
			{
				return ResourceManager.GetString("FileVersion_AutoCad26", resourceCulture);
			}
		}

		internal static string FileVersion_R11andR12
		{
			get
			{
				return ResourceManager.GetString("FileVersion_R11andR12", resourceCulture);
			}
		}

		internal static string FileVersion_R13
		{
			get
			{
				return ResourceManager.GetString("FileVersion_R13", resourceCulture);
			}
		}

		internal static string FileVersion_R14
		{
			get
			{
				return ResourceManager.GetString("FileVersion_R14", resourceCulture);
			}
		}

		internal static string FileVersion_R14Beta
		{
			get
			{
				return ResourceManager.GetString("FileVersion_R14Beta", resourceCulture);
			}
		}

		internal static string FileVersion_Release10
		{
			get
			{
				return ResourceManager.GetString("FileVersion_Release10", resourceCulture);
			}
		}

		internal static string FileVersion_Release9
		{
			get
			{
				return ResourceManager.GetString("FileVersion_Release9", resourceCulture);
			}
		}

		internal static string FileVersion_Unknown
		{
			get
			{
				return ResourceManager.GetString("FileVersion_Unknown", resourceCulture);
			}
		}

		internal static string ImportedFileInTime
		{
			get
			{
				return ResourceManager.GetString("ImportedFileInTime", resourceCulture);
			}
		}

		internal static string FormatName_Autocad
		{
			get
			{
				return ResourceManager.GetString("FormatName_Autocad", resourceCulture);
			}
		}

		internal static string FormatName_Bentley
		{
			get
			{
				return ResourceManager.GetString("FormatName_Bentley", resourceCulture);
			}
		}

		internal static string FormatName_IFC
		{
			get
			{
				return ResourceManager.GetString("FormatName_IFC", resourceCulture);
			}
		}

		internal static string ImporterName
		{
			get
			{
				return ResourceManager.GetString("ImporterName", resourceCulture);
			}
		}

		internal static string Layer
		{
			get
			{
				return ResourceManager.GetString("Layer", resourceCulture);
			}
		}

		internal static string Product
		{
			get
			{
				return ResourceManager.GetString("Product", resourceCulture);
			}
		}

		internal static string SupportedFileTypeDgn
		{
			get
			{
				return ResourceManager.GetString("SupportedFileTypeDgn", resourceCulture);
			}
		}

		internal static string SupportedFileTypeDwg
		{
			get
			{
				return ResourceManager.GetString("SupportedFileTypeDwg", resourceCulture);
			}
		}

		internal static string SupportedFileTypeDxf
		{
			get
			{
				return ResourceManager.GetString("SupportedFileTypeDxf", resourceCulture);
			}
		}

		internal static string SupportedFileTypeIFC
		{
			get
			{
				return ResourceManager.GetString("SupportedFileTypeIFC", resourceCulture);
			}
		}

		internal static string SupportedFileTypeLin
		{
			get
			{
				return ResourceManager.GetString("SupportedFileTypeLin", resourceCulture);
			}
		}

		internal static string Unknown
		{
			get
			{
				return ResourceManager.GetString("Unknown", resourceCulture);
			}
		}

		internal static string Version
		{
			get
			{
				return ResourceManager.GetString("Version", resourceCulture);
			}
		}
	}
}
