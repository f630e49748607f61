/*
 * Extends the shared Resources class with context menu texts fetched through ResourceManager and
 * with image keys that are fixed strings. The text properties repeat the lookup on every read
 * under resourceCulture, while the image-key properties never touch the resource manager.
 */
namespace Alrinor.Sprout.Windows.Components.Properties
{
    /// <summary>
    /// Texts and image keys that the context menu factories read and that no resource piece declared.
    /// Texts are looked up under their names; an image key is the name of its image resource.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// GetString gives null when the resource set reached for the culture lacks this entry,
        /// after falling back through parent cultures to the invariant resources.
        /// </summary>
        public static string AuditLogEntry => ResourceManager.GetString("AuditLogEntry", resourceCulture);

        public static string ContextMenuItem_Add => ResourceManager.GetString("ContextMenuItem_Add", resourceCulture);

        public static string ContextMenuItem_AddToSurface_Desc => ResourceManager.GetString("ContextMenuItem_AddToSurface_Desc", resourceCulture);

        public static string ContextMenuItem_AddToSurfaceAsBoundry => ResourceManager.GetString("ContextMenuItem_AddToSurfaceAsBoundry", resourceCulture);

        public static string ContextMenuItem_AssignToSurface_Desc => ResourceManager.GetString("ContextMenuItem_AssignToSurface_Desc", resourceCulture);

        public static string ContextMenuItem_RemoveFromAllSurfaces => ResourceManager.GetString("ContextMenuItem_RemoveFromAllSurfaces", resourceCulture);

        public static string Entity_GetProjectionContextMenu_Projection => ResourceManager.GetString("Entity_GetProjectionContextMenu_Projection", resourceCulture);

        public static string Entity_GetProjectionContextMenu_Projections => ResourceManager.GetString("Entity_GetProjectionContextMenu_Projections", resourceCulture);

        public static string MvsProcessingResult => ResourceManager.GetString("MvsProcessingResult", resourceCulture);

        /// <summary>
        /// nameof yields the property's own identifier as a compile-time constant, so these keys
        /// are the same in every culture and are never null; renaming a property changes the key it
        /// returns, and that key must still match an image resource name.
        /// </summary>
        public static string _16_RemoveFolder => nameof(_16_RemoveFolder);

        public static string _16_rci_designer => nameof(_16_rci_designer);

        public static string b16_delete => nameof(b16_delete);

        public static string Condor3Audit16 => nameof(Condor3Audit16);

        public static string Condor3MvsProcessing16 => nameof(Condor3MvsProcessing16);

        public static string Scanopen16 => nameof(Scanopen16);

        public static string Scanopen32 => nameof(Scanopen32);
    }
}
