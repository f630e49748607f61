namespace Alrinor.Sprout.Windows.Reporting.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Reporting.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ReportViewModel_Header_ExtensionFilter_DisplayName {
            get {
                return ResourceManager.GetString("ReportViewModel_Header_ExtensionFilter_DisplayName", resourceCulture);
            }
        }

        public static string ReportViewModel_Image_ExtensionFilter_DisplayName {
            get {
                return ResourceManager.GetString("ReportViewModel_Image_ExtensionFilter_DisplayName", resourceCulture);
            }
        }

        public static string ReportViewModel_Save_report {
            get {
                return ResourceManager.GetString("ReportViewModel_Save_report", resourceCulture);
            }
        }

        public static string ReportViewModel_Save_Report_ExtensionFilter_DisplayName {
            get {
                return ResourceManager.GetString("ReportViewModel_Save_Report_ExtensionFilter_DisplayName", resourceCulture);
            }
        }

        public static string ReportViewModel_Save_Report_ExtensionFilter_Extension {
            get {
                return ResourceManager.GetString("ReportViewModel_Save_Report_ExtensionFilter_Extension", resourceCulture);
            }
        }

        public static string ReportViewModel_Save_Report_Pdf_ExtensionFilter_DisplayName {
            get {
                return ResourceManager.GetString("ReportViewModel_Save_Report_Pdf_ExtensionFilter_DisplayName", resourceCulture);
            }
        }

        public static string ReportViewModel_Save_Report_Pdf_ExtensionFilter_Extension {
            get {
                return ResourceManager.GetString("ReportViewModel_Save_Report_Pdf_ExtensionFilter_Extension", resourceCulture);
            }
        }

        public static string ReportViewModel_Select_Header {
            get {
                return ResourceManager.GetString("ReportViewModel_Select_Header", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Print {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Print", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Print_ScreenTip_Description {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Print_ScreenTip_Description", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Print_ScreenTip_Title {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Print_ScreenTip_Title", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Refresh {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Refresh", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Save {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Save", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Save_ScreenTip_Description {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Save_ScreenTip_Description", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Edit_Save_ScreenTip_Title {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Edit_Save_ScreenTip_Title", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_ResetHeader {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_ResetHeader", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_ResetHeader_ScreenTip_Description {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_ResetHeader_ScreenTip_Description", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_ResetHeader_ScreenTip_Title {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_ResetHeader_ScreenTip_Title", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Settings {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Settings", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Settings_Header {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Settings_Header", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Settings_Header_ScreenTip_Description {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Settings_Header_ScreenTip_Description", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_Settings_Header_ScreenTip_Title {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_Settings_Header_ScreenTip_Title", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_View {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_View", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_View_Browser {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_View_Browser", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_View_Browser_ScreenTip_Description {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_View_Browser_ScreenTip_Description", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_View_Browser_ScreenTip_Title {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_View_Browser_ScreenTip_Title", resourceCulture);
            }
        }

        public static string ReportWindow_Tab_Home_Group_View_Pdf {
            get {
                return ResourceManager.GetString("ReportWindow_Tab_Home_Group_View_Pdf", resourceCulture);
            }
        }

        public static string ReportWindow_Title {
            get {
                return ResourceManager.GetString("ReportWindow_Title", resourceCulture);
            }
        }
    }
}
