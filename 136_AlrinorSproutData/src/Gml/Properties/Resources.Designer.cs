namespace Alrinor.Sprout.Data.Gml.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager resourceManager = (resourceMan = new global::System.Resources.ResourceManager("Alrinor.Sprout.Data.Gml.Properties.Resources", typeof(Resources).Assembly));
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

		internal static string EsriFileGeodatabase => ResourceManager.GetString("EsriFileGeodatabase", resourceCulture);
		internal static string DirName_Text => ResourceManager.GetString("DirName_Text", resourceCulture);
		internal static string LastModifiedDate_Text => ResourceManager.GetString("LastModifiedDate_Text", resourceCulture);
		internal static string Size_Text => ResourceManager.GetString("Size_Text", resourceCulture);
		internal static string Argument_CatalogNull => ResourceManager.GetString("Argument_CatalogNull", resourceCulture);
		internal static string Argument_FileNameIsNullOrEmpty => ResourceManager.GetString("Argument_FileNameIsNullOrEmpty", resourceCulture);
		internal static string ArgumentNullException_Message => ResourceManager.GetString("ArgumentNullException_Message", resourceCulture);
		internal static string ArcGIS_DefaultTableName_Areas => ResourceManager.GetString("ArcGIS_DefaultTableName_Areas", resourceCulture);

		internal static string ArcGIS_DefaultTableName_Lines => ResourceManager.GetString("ArcGIS_DefaultTableName_Lines", resourceCulture);

		internal static string ArcGIS_DefaultTableName_Points => ResourceManager.GetString("ArcGIS_DefaultTableName_Points", resourceCulture);

		internal static string DataAuditInfo_MissingSpatialReference => ResourceManager.GetString("DataAuditInfo_MissingSpatialReference", resourceCulture);

		internal static string EsriGeodatabase_DataFormat => ResourceManager.GetString("EsriGeodatabase_DataFormat", resourceCulture);

		internal static string EsriGeodatabase_FileGDB_DataFormat => ResourceManager.GetString("EsriGeodatabase_FileGDB_DataFormat", resourceCulture);

		internal static string EsriGeodatabase_GetDetails_UnknownVersion => ResourceManager.GetString("EsriGeodatabase_GetDetails_UnknownVersion", resourceCulture);

		internal static string EsriGeodatabase_SupportedFileType_Name => ResourceManager.GetString("EsriGeodatabase_SupportedFileType_Name", resourceCulture);

		internal static string GeoJSON_DataFormat => ResourceManager.GetString("GeoJSON_DataFormat", resourceCulture);

		internal static string GeoJSON_GetDetails_File => ResourceManager.GetString("GeoJSON_GetDetails_File", resourceCulture);

		internal static string GeoJSON_GetDetails_FileSize => ResourceManager.GetString("GeoJSON_GetDetails_FileSize", resourceCulture);

		internal static string GeoJSON_GetDetails_ModificationTime => ResourceManager.GetString("GeoJSON_GetDetails_ModificationTime", resourceCulture);

		internal static string GeoJSON_GetDetails_UnknownVersion => ResourceManager.GetString("GeoJSON_GetDetails_UnknownVersion", resourceCulture);

		internal static string GeoJSON_SupportedFileType_Name => ResourceManager.GetString("GeoJSON_SupportedFileType_Name", resourceCulture);

		internal static string InfraGml_DataFormat => ResourceManager.GetString("InfraGml_DataFormat", resourceCulture);

		internal static string InfraGml_GetDetails_UnknownVersion => ResourceManager.GetString("InfraGml_GetDetails_UnknownVersion", resourceCulture);

		internal static string InfraGml_SupportedFileType_Name_GML => ResourceManager.GetString("InfraGml_SupportedFileType_Name_GML", resourceCulture);

		internal static string InfraGml_SupportedFileType_Name_InfraGML => ResourceManager.GetString("InfraGml_SupportedFileType_Name_InfraGML", resourceCulture);

		internal static string InfraGml_SupportedFileType_Name_XML => ResourceManager.GetString("InfraGml_SupportedFileType_Name_XML", resourceCulture);

		internal Resources()
		{
		}
	}
}
