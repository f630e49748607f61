namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// The keys and coded values the importers write into a check-file result's file details; FileDetail shows them by these names.
    /// </summary>
    public sealed partial class FileViewModel
    {
        public const string NamePropertyName = "FileDetailKey_FileName";
        public const string SizePropertyName = "FileDetailKey_Size";
        public const string FormatPropertyName = "FileDetailKey_Format";
        public const string LastModifiedPropertyName = "FileDetailKey_LastModified";
        public const string CADFiles = "FileDetailKey_CADFilesAttached";
        public const string CreatedBy = "FileDetailKey_CreatedBy";
        public const string JobName = "FileDetailKey_JobName";
        public const string JobDescription = "FileDetailKey_JobDescription";
        public const string SensorName = "FileDetailKey_Sensor";
        public const string CreationTimePropertyName = "FileDetailKey_CreatedTime";
        public const string LastAccessTimePropertyName = "FileDetailKey_LastAccessTime";
        public const string LastWriteTimePropertyName = "FileDetailKey_LastWriteTime";
        public const string TypePropertyName = "FileDetailKey_Type";
        public const string IsGeoReferenced = "FileDetailKey_Georeferenced";
        public const string ApplicationSource = "FileDetailKey_ApplicationSource";
        public const string Company = "FileDetailKey_Company";
        public const string FileVersion = "FileDetailKey_FormatVersion";
        public const string ShapeType = "FileDetailKey_ShapeType";
        public const string CoordinateSystem = "FileDetailKey_CoordinateSystem";
        public const string Type = "FileDetailKey_CoordinateType";
        public const string LinearUnit = "FileDetailKey_LinearUnit";
        public const string AngularUnit = "FileDetailKey_AngularUnit";
        public const string Version = "FileDetailKey_Version";
        public const string DataSetName = "FileDetailKey_DataSetName";
        public const string DataSetDescription = "FileDetailKey_DataSetDescription";
        public const string Author = "FileDetailKey_Author";
        public const string Application = "FileDetailKey_Application";
        public const string SatelliteSystem = "FileDetailKey_SatelliteSystem";
        public const string RinexVersion = "FileDetailKey_RinexVersion";
        public const string MeasureStartTime = "FileDetailKey_MeasureStartTime";
        public const string MeasureEndTime = "FileDetailKey_MeasureEndTime";

        public const string NullResourceKey = "FileDetailValue_Unknown";
        public const string UndefinedResourceKey = "FileDetailValue_Undefined";
        public const string IsGeoreferencedTrue = "FileDetailValue_Yes";
        public const string IsGeoreferencedFalse = "FileDetailValue_No";
        public const string Ellipsoidal = "FileDetailValue_CoordinateSystem_Ellipsoidal";
        public const string Grid = "FileDetailValue_CoordinateSystem_Grid";
        public const string CompactObservation = "FileDetailValue_Type_CompactObservationFile";
        public const string NavigationMessage = "FileDetailValue_Type_NavigationFile";
        public const string Observation = "FileDetailValue_Type_ObservationFile";
        public const string TPSObservation = "FileDetailValue_Type_TPSObservationFile";
        public const string LevelObservation = "FileDetailValue_Type_LevelObservationFile";
    }
}
