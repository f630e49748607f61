// The display texts of this part, which no resource file holds. Written from their callers in plain
// form: format names, file type names, import audit notes and export prerequisites.
namespace Alrinor.Sprout.Data.TrimbleXml.Properties
{
    internal static class Resources
    {
        internal static string TrimbleXml_DataFormat => "Trimble XML";

        internal static string TrimbleXml_SupportedFileType_Name_JXL => "Trimble JobXML";

        internal static string TrimbleXml_SupportedFileType_Name_FXL => "Trimble Feature Definition";

        internal static string DataAuditInfo_Not_Supported_ProjectionType => "The projection type {0} is not supported.";

        internal static string DataAuditInfo_Not_Supported_Projection_ScaleFactor => "The scale factor of the projection {0} is not supported and was ignored.";

        internal static string DataAuditInfo_Not_Supported_TransformationType => "The transformation type {0} is not supported.";

        internal static string DataAuditInfo_Not_Supported_VerticalAdjustmentType => "The vertical adjustment type {0} is not supported.";

        internal static string DataPrerequisite_Projection_Info => "The projection is not supported by Trimble JobXML and is not exported.";

        internal static string DataPrerequisite_GeoidModel_Info => "The geoid model is exported by name only.";

        internal static string DataPrerequisite_CscsModel_Info => "The local grid (CSCS) model is not exported.";
    }
}
