using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

// The short constructor SurfacesTreeBuilder calls for a cut boundary: representation and date from the feature.
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    internal sealed partial class CustomBoundaryItemViewModel
    {
        public CustomBoundaryItemViewModel(DomainItemViewModelContext context, FeatureEntity feature, Alrinor.Sprout.Geometry.Contracts.BoundaryKind boundaryKind)
            : this(context, (IDomainObject)feature, boundaryKind, ((IMetadataProvider)feature).Representation(), string.Empty, feature.DateTime)
        {
        }
    }
}
