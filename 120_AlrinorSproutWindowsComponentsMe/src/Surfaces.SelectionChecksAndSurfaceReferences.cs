namespace Alrinor.Sprout.Windows.Components.Meshing
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// The checks the surface commands call that no other file of the plug-in holds.
    /// </summary>
    internal sealed partial class Surfaces
    {
        /// <summary>
        /// A project catalog whose project reference is read-only takes no surface edits.
        /// </summary>
        private static bool IsReadOnly(IPersistenceCatalog catalog)
        {
            var projectReference = (catalog as IProjectCatalog)?.ProjectReference;
            return projectReference != null && Alrinor.Sprout.Model.MetadataProviderExtensions.IsReadOnly(projectReference);
        }

        /// <summary>
        /// A triangle picked on a surface (the surface is the root of the item's reference): what
        /// removing vertices and trimming triangles act on.
        /// </summary>
        private static bool IsRelevantSelection(SelectedItem item)
        {
            return item.SelectionExtension is Triangle && item.ObjectReference != null && typeof(ISurface).IsAssignableFrom(item.ObjectReference.RootType);
        }
    }

    /// <summary>
    /// Builds the contributor reference a surface operation meshes: a feature through its shape,
    /// a technical point as a shape of its own.
    /// </summary>
    internal static class SurfaceReferenceExtensions
    {
        public static SurfaceReference BuildSurfaceReference(this FeatureEntity feature)
        {
            return new SurfaceReference { Feature = feature };
        }

        public static SurfaceReference BuildSurfaceReference(this ITechnicalPoint point)
        {
            return new SurfaceReference { Shape = point };
        }
    }
}
