namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

    public sealed partial class ProjectPropertyGridViewModel
    {
        /// <summary>
        /// Execute of the "CopyFeatureToLibrary" command: copies each feature and IFC object of the parameters that
        /// <see cref="CanCopyFeatureToLibrary"/> counts as copyable (features once per entity id, no block references)
        /// into the library, as <see cref="ConvertToLibraryObject"/> does for one.
        /// </summary>
        private void CopyFeatureToLibrary(object arg)
        {
            var parameters = arg as CopyFeatureToLibraryParameters;
            if (parameters == null || activeProject == null)
            {
                return;
            }

            var copyable = parameters.Features.Select(f => f.GetObject(activeProject.Resolver))
                .Distinct(EntityIdComparer<IFeature>.Instance)
                .OfType<IContainsShape>()
                .Concat(parameters.IfcObjects.Select(p => (IContainsShape)p.GetObject(activeProject.Resolver)))
                .Where(f => LibraryConverter.CanCopyFeature(f) && !(f is IBlockReference))
                .ToList();

            foreach (var containsShape in copyable)
            {
                this.ConvertToLibraryObject(containsShape);
            }
        }
    }
}
