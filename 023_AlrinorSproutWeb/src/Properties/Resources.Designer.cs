namespace Alrinor.Sprout.Web.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }

        internal static string DataType_CadFiles =>
            ResourceManager.GetString("DataType_CadFiles", resourceCulture);

        internal static string DataType_Code_List =>
            ResourceManager.GetString("DataType_Code_List", resourceCulture);

        internal static string DataType_Coordinate_System =>
            ResourceManager.GetString("DataType_Coordinate_System", resourceCulture);

        internal static string DataType_Coordinate_Systems =>
            ResourceManager.GetString("DataType_Coordinate_Systems", resourceCulture);

        internal static string DataType_Data_File =>
            ResourceManager.GetString("DataType_Data_File", resourceCulture);

        internal static string DataType_DTM_Job =>
            ResourceManager.GetString("DataType_DTM_Job", resourceCulture);

        internal static string DataType_Folder =>
            ResourceManager.GetString("DataType_Folder", resourceCulture);

        internal static string DataType_Hard_Disk_Drive =>
            ResourceManager.GetString("DataType_Hard_Disk_Drive", resourceCulture);

        internal static string DataType_Image_files =>
            ResourceManager.GetString("DataType_Image_files", resourceCulture);

        internal static string DataType_Job =>
            ResourceManager.GetString("DataType_Job", resourceCulture);

        internal static string DataType_Job_files =>
            ResourceManager.GetString("DataType_Job_files", resourceCulture);

        internal static string DataType_Network_Location =>
            ResourceManager.GetString("DataType_Network_Location", resourceCulture);

        internal static string DataType_Point_Job =>
            ResourceManager.GetString("DataType_Point_Job", resourceCulture);

        internal static string DataType_Rail_Job =>
            ResourceManager.GetString("DataType_Rail_Job", resourceCulture);

        internal static string DataType_Removable_Storage =>
            ResourceManager.GetString("DataType_Removable_Storage", resourceCulture);

        internal static string DataType_Road_Job =>
            ResourceManager.GetString("DataType_Road_Job", resourceCulture);

        internal static string DataType_Tunnel_Job =>
            ResourceManager.GetString("DataType_Tunnel_Job", resourceCulture);

        internal static string DataType_Unknown =>
            ResourceManager.GetString("DataType_Unknown", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Alrinor.Sprout.Web.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
