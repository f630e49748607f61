/*
 * Adds five meshing texts to the Resources class: two volume window titles and three surface
 * ribbon labels. Each is read from the shared ResourceManager under a key equal to its property
 * name.
 */
namespace Alrinor.Sprout.Windows.Components.Meshing.Properties;

/// <summary>
/// Texts this part's view models read that the generated class above lacks.
/// </summary>
public partial class Resources
{
    public static string VolumeWindowTitle => ResourceManager.GetString("VolumeWindowTitle", resourceCulture);

    public static string SurfaceAgainstAPointVolumeTitle => ResourceManager.GetString("SurfaceAgainstAPointVolumeTitle", resourceCulture);

    /// <summary>
    /// GetString runs on each read, and it returns null for a key that is absent from the
    /// resources.
    /// </summary>
    public static string RibbonTab_Surface_Label_ClearToggleVisibilityOnMeshGeneration => ResourceManager.GetString("RibbonTab_Surface_Label_ClearToggleVisibilityOnMeshGeneration", resourceCulture);

    public static string RibbonTab_Surface_Header_AddToSurface => ResourceManager.GetString("RibbonTab_Surface_Header_AddToSurface", resourceCulture);

    public static string RibbonTab_Surface_Header_RemoveFromSurface => ResourceManager.GetString("RibbonTab_Surface_Header_RemoveFromSurface", resourceCulture);
}
