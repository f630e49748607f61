/*
 * Exposes each localized text of the graphical view controls as a static string property. Each
 * property reads its own name as the key from one shared ResourceManager, in the culture held by
 * Culture. The manager is created on the first property read and reused afterwards, so the base
 * name and assembly given there decide where every lookup goes. Setting Culture changes every
 * later lookup at once. A key missing from a resource set that is found yields null rather than an
 * exception.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The texts whose keys Resources.Designer.cs reads through an obfuscator (left out, nothing decoded): each is looked up under its
    /// property name in this part's Resources.resx, which holds no texts (they are hidden), so each reads null.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Cached manager, null until the ResourceManager getter first runs. Every property reads
        /// through that getter rather than this field, so a null field is never used for a lookup.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// All members are static, so outside this assembly no instance can be made. An instance
        /// made inside it holds no state of its own.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        /// The ?? assignment builds the manager on first use and returns the cached one on every
        /// later read. The base name must equal the manifest name of the embedded resources in this
        /// assembly; if none match, GetString throws MissingManifestResourceException instead of
        /// returning null.
        /// </summary>
        public static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("Alrinor.Sprout.Windows.Controls.GraphicalView.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Shared by every property. Left null, GetString uses the calling thread's current UI
        /// culture, so the same property can return different texts on threads whose UI cultures
        /// differ.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// The key string is written out by hand to match the property name. Renaming the property
        /// leaves the key as it was, but renaming the entry in the resource file breaks the match,
        /// and the property then reads null. Every read is a fresh lookup; nothing is cached per
        /// property.
        /// </summary>
        public static string AxisControl_Label_Axis_Easting => ResourceManager.GetString("AxisControl_Label_Axis_Easting", Culture);

        public static string AxisControl_Label_Axis_Height => ResourceManager.GetString("AxisControl_Label_Axis_Height", Culture);

        public static string AxisControl_Label_Axis_Northing => ResourceManager.GetString("AxisControl_Label_Axis_Northing", Culture);

        public static string Statusbar_WalkthroughCreator => ResourceManager.GetString("Statusbar_WalkthroughCreator", Culture);

        /// <summary>
        /// Keys with a trailing 1 are separate entries from their unnumbered twins, and each is
        /// looked up on its own.
        /// </summary>
        public static string ViewData_GoogleEarth_BusyIndicator_Text => ResourceManager.GetString("ViewData_GoogleEarth_BusyIndicator_Text", Culture);

        /// <summary>
        /// Lookups are case-sensitive by default, so the spelling and casing of each key here must
        /// equal the resource entry exactly, as it stands.
        /// </summary>
        public static string ViewData_GoogleEarth_Message_InstalationLocationNotFound => ResourceManager.GetString("ViewData_GoogleEarth_Message_InstalationLocationNotFound", Culture);

        public static string ViewData_GoogleEarth_Message_InstalationLocationNotFound1 => ResourceManager.GetString("ViewData_GoogleEarth_Message_InstalationLocationNotFound1", Culture);

        public static string ViewData_GoogleEarth_Message_InvalidData => ResourceManager.GetString("ViewData_GoogleEarth_Message_InvalidData", Culture);

        public static string ViewData_GoogleEarth_Message_InvalidData1 => ResourceManager.GetString("ViewData_GoogleEarth_Message_InvalidData1", Culture);

        /// <summary>
        /// Each toggle has a pair of keys, one per state, such as Enable and Disable or Turn_On and
        /// Turn_Off. The two are looked up independently, so a missing entry affects only that one
        /// state's text.
        /// </summary>
        public static string ViewStrip_2DPlanView => ResourceManager.GetString("ViewStrip_2DPlanView", Culture);

        public static string ViewStrip_3D => ResourceManager.GetString("ViewStrip_3D", Culture);

        public static string ViewStrip_3DClamped => ResourceManager.GetString("ViewStrip_3DClamped", Culture);

        public static string ViewStrip_Back => ResourceManager.GetString("ViewStrip_Back", Culture);

        public static string ViewStrip_Bottom => ResourceManager.GetString("ViewStrip_Bottom", Culture);

        public static string ViewStrip_Disable_Lighting => ResourceManager.GetString("ViewStrip_Disable_Lighting", Culture);

        public static string ViewStrip_Disable_Solid => ResourceManager.GetString("ViewStrip_Disable_Solid", Culture);

        public static string ViewStrip_Disable_Wireframe => ResourceManager.GetString("ViewStrip_Disable_Wireframe", Culture);

        public static string ViewStrip_DisableRelief => ResourceManager.GetString("ViewStrip_DisableRelief", Culture);

        public static string ViewStrip_Enable_Lighting => ResourceManager.GetString("ViewStrip_Enable_Lighting", Culture);

        public static string ViewStrip_Enable_Solid => ResourceManager.GetString("ViewStrip_Enable_Solid", Culture);

        public static string ViewStrip_Enable_Wireframe => ResourceManager.GetString("ViewStrip_Enable_Wireframe", Culture);

        public static string ViewStrip_EnableRelief => ResourceManager.GetString("ViewStrip_EnableRelief", Culture);

        public static string ViewStrip_Front => ResourceManager.GetString("ViewStrip_Front", Culture);

        public static string ViewStrip_HideGrid => ResourceManager.GetString("ViewStrip_HideGrid", Culture);

        public static string ViewStrip_Left => ResourceManager.GetString("ViewStrip_Left", Culture);

        public static string ViewStrip_Lock_LookAt_Point_Turn_Off => ResourceManager.GetString("ViewStrip_Lock_LookAt_Point_Turn_Off", Culture);

        public static string ViewStrip_Lock_LookAt_Point_Turn_On => ResourceManager.GetString("ViewStrip_Lock_LookAt_Point_Turn_On", Culture);

        public static string ViewStrip_Look_Around_Tooltip => ResourceManager.GetString("ViewStrip_Look_Around_Tooltip", Culture);

        public static string ViewStrip_NE_Isometric => ResourceManager.GetString("ViewStrip_NE_Isometric", Culture);

        public static string ViewStrip_NW_Isometric => ResourceManager.GetString("ViewStrip_NW_Isometric", Culture);

        public static string ViewStrip_Parallel => ResourceManager.GetString("ViewStrip_Parallel", Culture);

        public static string ViewStrip_Perspective => ResourceManager.GetString("ViewStrip_Perspective", Culture);

        public static string ViewStrip_Relief_MissingMasterCoordinateSystem => ResourceManager.GetString("ViewStrip_Relief_MissingMasterCoordinateSystem", Culture);

        public static string ViewStrip_Right => ResourceManager.GetString("ViewStrip_Right", Culture);

        public static string ViewStrip_Rotate_Around_Tooltip => ResourceManager.GetString("ViewStrip_Rotate_Around_Tooltip", Culture);

        public static string ViewStrip_SE_Isometric => ResourceManager.GetString("ViewStrip_SE_Isometric", Culture);

        public static string ViewStrip_Shaded => ResourceManager.GetString("ViewStrip_Shaded", Culture);

        public static string ViewStrip_Shaded_With_Edges => ResourceManager.GetString("ViewStrip_Shaded_With_Edges", Culture);

        public static string ViewStrip_ShowGrid => ResourceManager.GetString("ViewStrip_ShowGrid", Culture);

        public static string ViewStrip_SW_Isometric => ResourceManager.GetString("ViewStrip_SW_Isometric", Culture);

        public static string ViewStrip_Syncronize_GoogleEarth_Turn_Off => ResourceManager.GetString("ViewStrip_Syncronize_GoogleEarth_Turn_Off", Culture);

        public static string ViewStrip_Syncronize_GoogleEarth_Turn_On => ResourceManager.GetString("ViewStrip_Syncronize_GoogleEarth_Turn_On", Culture);

        public static string ViewStrip_Top => ResourceManager.GetString("ViewStrip_Top", Culture);

        public static string ViewStrip_Wireframe => ResourceManager.GetString("ViewStrip_Wireframe", Culture);

        /// <summary>
        /// Read like every other text, so the extension comes from the resource file and depends on
        /// the culture in the same way the labels do. It is null if the key is absent.
        /// </summary>
        public static string Kml_File_Extension => ResourceManager.GetString("Kml_File_Extension", Culture);

        // Keys the view strip reads that the designer file does not list.
        public static string Question_InvalidArgument_Null => ResourceManager.GetString("Question_InvalidArgument_Null", Culture);
        /// <summary>
        /// Group titles and group names share the ViewStrip_ prefix with the command labels but are
        /// distinct keys in the same resource set.
        /// </summary>
        public static string ViewStrip_GroupTitle_Projection => ResourceManager.GetString("ViewStrip_GroupTitle_Projection", Culture);
        public static string ViewStrip_GroupTitle_VerticalExaggeration => ResourceManager.GetString("ViewStrip_GroupTitle_VerticalExaggeration", Culture);
        public static string ViewStrip_Group_Isometric => ResourceManager.GetString("ViewStrip_Group_Isometric", Culture);
        public static string ViewStrip_Group_Mode => ResourceManager.GetString("ViewStrip_Group_Mode", Culture);
        public static string ViewStrip_Group_Style => ResourceManager.GetString("ViewStrip_Group_Style", Culture);
        public static string ViewStrip_Group_Top => ResourceManager.GetString("ViewStrip_Group_Top", Culture);
        /// <summary>
        /// The digits in these names belong to the key string only. Nothing here parses them into
        /// numbers, so any factor they name lives solely in the text the resource file returns.
        /// </summary>
        public static string ViewStrip_VerticalExaggeration_025X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_025X", Culture);
        public static string ViewStrip_VerticalExaggeration_05X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_05X", Culture);
        public static string ViewStrip_VerticalExaggeration_075X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_075X", Culture);
        public static string ViewStrip_VerticalExaggeration_10X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_10X", Culture);
        public static string ViewStrip_VerticalExaggeration_15X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_15X", Culture);
        public static string ViewStrip_VerticalExaggeration_1X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_1X", Culture);
        public static string ViewStrip_VerticalExaggeration_20X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_20X", Culture);
        public static string ViewStrip_VerticalExaggeration_25X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_25X", Culture);
        public static string ViewStrip_VerticalExaggeration_3X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_3X", Culture);
        public static string ViewStrip_VerticalExaggeration_4X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_4X", Culture);
        public static string ViewStrip_VerticalExaggeration_50X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_50X", Culture);
        public static string ViewStrip_VerticalExaggeration_5X => ResourceManager.GetString("ViewStrip_VerticalExaggeration_5X", Culture);
    }
}
