namespace Alrinor.Sprout.Windows.Controls.Properties {
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode( "System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0" )]
    public partial class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced )]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ( resourceMan == null ) {
                    resourceMan = new System.Resources.ResourceManager( "Alrinor.Sprout.Windows.Controls.Properties.Resources", typeof( Resources ).Assembly );
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced )]
        public static System.Globalization.CultureInfo Culture {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string Alignments => ResourceManager.GetString( "Alignments", resourceCulture );

        public static string All => ResourceManager.GetString( "All", resourceCulture );

        public static string Archive => ResourceManager.GetString( "Archive", resourceCulture );

        public static string Areas => ResourceManager.GetString( "Areas", resourceCulture );

        public static string Cancel => ResourceManager.GetString( "Cancel", resourceCulture );

        public static string CellElementText_TODO => ResourceManager.GetString( "CellElementText_TODO", resourceCulture );

        public static string Delete => ResourceManager.GetString( "Delete", resourceCulture );

        public static string DeleteAll => ResourceManager.GetString( "DeleteAll", resourceCulture );

        public static string Design => ResourceManager.GetString( "Design", resourceCulture );

        public static string DocumentIconBar_Load => ResourceManager.GetString( "DocumentIconBar_Load", resourceCulture );

        public static string DocumentIconBar_Project => ResourceManager.GetString( "DocumentIconBar_Project", resourceCulture );

        public static string DocumentIconBar_SendTo => ResourceManager.GetString( "DocumentIconBar_SendTo", resourceCulture );

        public static string DocumentIconBar_Share => ResourceManager.GetString( "DocumentIconBar_Share", resourceCulture );

        public static string DocumentIconBar_View => ResourceManager.GetString( "DocumentIconBar_View", resourceCulture );

        public static string DryTemperature => ResourceManager.GetString( "DryTemperature", resourceCulture );

        public static string ErrorMessage_TimeZoneNotFound => ResourceManager.GetString( "ErrorMessage_TimeZoneNotFound", resourceCulture );

        public static string Export => ResourceManager.GetString( "Export", resourceCulture );

        public static string Filter => ResourceManager.GetString( "Filter", resourceCulture );

        public static string General => ResourceManager.GetString( "General", resourceCulture );

        public static string Import => ResourceManager.GetString( "Import", resourceCulture );

        public static string Inspector => ResourceManager.GetString( "Inspector", resourceCulture );

        public static byte[] InvertEffect => (byte[])ResourceManager.GetObject( "InvertEffect", resourceCulture );

        public static string IsNotPersistedLabel => ResourceManager.GetString( "IsNotPersistedLabel", resourceCulture );

        public static string Job => ResourceManager.GetString( "Job", resourceCulture );

        public static string Library => ResourceManager.GetString( "Library", resourceCulture );

        public static string Lines => ResourceManager.GetString( "Lines", resourceCulture );

        public static string Lines_and_areas => ResourceManager.GetString( "Lines_and_areas", resourceCulture );

        public static string Load => ResourceManager.GetString( "Load", resourceCulture );

        public static string MaxRangeIsMax => ResourceManager.GetString( "MaxRangeIsMax", resourceCulture );

        public static string Message_SHGetFileInfo_Failed => ResourceManager.GetString( "Message_SHGetFileInfo_Failed", resourceCulture );

        public static string MinRangeIsMin => ResourceManager.GetString( "MinRangeIsMin", resourceCulture );

        public static string NaNTextBoxString => ResourceManager.GetString( "NaNTextBoxString", resourceCulture );

        public static string Navigator => ResourceManager.GetString( "Navigator", resourceCulture );

        public static string No_resource_found_for_display_name_of_text => ResourceManager.GetString( "No_resource_found_for_display_name_of_text", resourceCulture );

        public static string NumericInputControlToolTipText => ResourceManager.GetString( "NumericInputControlToolTipText", resourceCulture );

        public static string Ok => ResourceManager.GetString( "Ok", resourceCulture );

        public static string ParsingErrorMessage => ResourceManager.GetString( "ParsingErrorMessage", resourceCulture );

        public static string Points => ResourceManager.GetString( "Points", resourceCulture );

        public static string Refresh => ResourceManager.GetString( "Refresh", resourceCulture );

        public static string Roads => ResourceManager.GetString( "Roads", resourceCulture );

        public static string Search => ResourceManager.GetString( "Search", resourceCulture );

        public static string ShowOnMap => ResourceManager.GetString( "ShowOnMap", resourceCulture );

        public static string SortAZ => ResourceManager.GetString( "SortAZ", resourceCulture );

        public static string SortNew2Old => ResourceManager.GetString( "SortNew2Old", resourceCulture );

        public static string SortOld2New => ResourceManager.GetString( "SortOld2New", resourceCulture );

        public static string SortZA => ResourceManager.GetString( "SortZA", resourceCulture );

        public static string Source => ResourceManager.GetString( "Source", resourceCulture );

        public static string Surfaces => ResourceManager.GetString( "Surfaces", resourceCulture );

        public static string Unknown => ResourceManager.GetString( "Unknown", resourceCulture );

        public static string ValidRangeIsMinMax => ResourceManager.GetString( "ValidRangeIsMinMax", resourceCulture );

        public static string Wizard_Back => ResourceManager.GetString( "Wizard_Back", resourceCulture );

        public static string Wizard_Cancel => ResourceManager.GetString( "Wizard_Cancel", resourceCulture );

        public static string Wizard_Finish => ResourceManager.GetString( "Wizard_Finish", resourceCulture );

        public static string Wizard_NextStep => ResourceManager.GetString( "Wizard_NextStep", resourceCulture );

        public static string Wizard_with_no_pages_are_not_supported_ => ResourceManager.GetString( "Wizard_with_no_pages_are_not_supported_", resourceCulture );

        public static string YesNoComboColumn_No => ResourceManager.GetString( "YesNoComboColumn_No", resourceCulture );

        public static string YesNoComboColumn_Yes => ResourceManager.GetString( "YesNoComboColumn_Yes", resourceCulture );
    }
}
