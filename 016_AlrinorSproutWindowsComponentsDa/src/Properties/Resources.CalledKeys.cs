namespace Alrinor.Sprout.Windows.Components.Data.Properties {

    /// <summary>
    /// The texts callers of this part look up that the designer class above does not list.
    /// </summary>
    public partial class Resources {

        public static string AutoCadDwgDisplayName {
            get {
                return ResourceManager.GetString("AutoCadDwgDisplayName", resourceCulture);
            }
        }

        public static string BricsysBim360_GroupHeader {
            get {
                return ResourceManager.GetString("BricsysBim360_GroupHeader", resourceCulture);
            }
        }

        public static string CheckFileResult_Key_ImageParameter {
            get {
                return ResourceManager.GetString("CheckFileResult_Key_ImageParameter", resourceCulture);
            }
        }

        public static string ColladaDisplayName {
            get {
                return ResourceManager.GetString("ColladaDisplayName", resourceCulture);
            }
        }

        public static string Data_Import_CustomizedErrorMessage {
            get {
                return ResourceManager.GetString("Data_Import_CustomizedErrorMessage", resourceCulture);
            }
        }

        public static string Data_Import_LAS_Hardware_Message {
            get {
                return ResourceManager.GetString("Data_Import_LAS_Hardware_Message", resourceCulture);
            }
        }

        public static string Data_Import_Wizard_CustomizedErrorMessage {
            get {
                return ResourceManager.GetString("Data_Import_Wizard_CustomizedErrorMessage", resourceCulture);
            }
        }

        public static string Data_Import_Wizard_ErrorList_FileName {
            get {
                return ResourceManager.GetString("Data_Import_Wizard_ErrorList_FileName", resourceCulture);
            }
        }

        public static string E57_Corrupted_Exception {
            get {
                return ResourceManager.GetString("E57_Corrupted_Exception", resourceCulture);
            }
        }

        public static string FileViewModel_File_Created {
            get {
                return ResourceManager.GetString("FileViewModel_File_Created", resourceCulture);
            }
        }

        public static string FileViewModel_File_Extension {
            get {
                return ResourceManager.GetString("FileViewModel_File_Extension", resourceCulture);
            }
        }

        public static string FileViewModel_File_LastWrite {
            get {
                return ResourceManager.GetString("FileViewModel_File_LastWrite", resourceCulture);
            }
        }

        public static string FileViewModel_File_Name {
            get {
                return ResourceManager.GetString("FileViewModel_File_Name", resourceCulture);
            }
        }

        public static string FolioBookDisplayName {
            get {
                return ResourceManager.GetString("FolioBookDisplayName", resourceCulture);
            }
        }

        public static string ImportFailed_SubmessageFormat {
            get {
                return ResourceManager.GetString("ImportFailed_SubmessageFormat", resourceCulture);
            }
        }

        public static string PlantFacilitiesExchangeDisplayName {
            get {
                return ResourceManager.GetString("PlantFacilitiesExchangeDisplayName", resourceCulture);
            }
        }

        public static string ProgressView_FailedToImport {
            get {
                return ResourceManager.GetString("ProgressView_FailedToImport", resourceCulture);
            }
        }

        public static string ProgressView_ImportedNumItems {
            get {
                return ResourceManager.GetString("ProgressView_ImportedNumItems", resourceCulture);
            }
        }

        public static string TemplateExportOptionsViewModel_BrowseForTemplate_DialogHeader {
            get {
                return ResourceManager.GetString("TemplateExportOptionsViewModel_BrowseForTemplate_DialogHeader", resourceCulture);
            }
        }

        public static string TemplateExportOptionsViewModel_CheckError_NoTemplateSpecified {
            get {
                return ResourceManager.GetString("TemplateExportOptionsViewModel_CheckError_NoTemplateSpecified", resourceCulture);
            }
        }

        public static string TemplatePickerViewModel_BrowseFor_DocumentsLibrary {
            get {
                return ResourceManager.GetString("TemplatePickerViewModel_BrowseFor_DocumentsLibrary", resourceCulture);
            }
        }
        public static string ImportReportSelectionViewModelSelectedReportDescription {
            get {
                return ResourceManager.GetString("ImportReportSelectionViewModelSelectedReportDescription", resourceCulture);
            }
        }

        public static string ImportOptionsViewModelHasMultipleReports {
            get {
                return ResourceManager.GetString("ImportOptionsViewModelHasMultipleReports", resourceCulture);
            }
        }

        public static string ImportOptionsSettingsKey {
            get {
                return ResourceManager.GetString("ImportOptionsSettingsKey", resourceCulture);
            }
        }

        public static string ImportReportsNamingkey {
            get {
                return ResourceManager.GetString("ImportReportsNamingkey", resourceCulture);
            }
        }

        public static string LandXmlImportOptionEndDateTime {
            get {
                return ResourceManager.GetString("LandXmlImportOptionEndDateTime", resourceCulture);
            }
        }

        public static string LandXmlImportOptionFilterByDateTime {
            get {
                return ResourceManager.GetString("LandXmlImportOptionFilterByDateTime", resourceCulture);
            }
        }

        public static string LandXmlImportOptionStartDateTime {
            get {
                return ResourceManager.GetString("LandXmlImportOptionStartDateTime", resourceCulture);
            }
        }

        public static string LandXmlReportKeyStartDateTime {
            get {
                return ResourceManager.GetString("LandXmlReportKeyStartDateTime", resourceCulture);
            }
        }

        public static string LandXmlReportKeyEndDateTime {
            get {
                return ResourceManager.GetString("LandXmlReportKeyEndDateTime", resourceCulture);
            }
        }
    }
}
