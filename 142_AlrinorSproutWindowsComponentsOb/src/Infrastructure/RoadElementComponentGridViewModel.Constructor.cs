/*
 * Constructs the grid row for one component of a road element. The base gets the feature, its
 * representation, an empty string and its timestamp, and the row keeps the road, element and
 * component.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using System;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// The constructor InfrastructureTreeBuilder calls: a component (string line) of a road element, referenced through the road by the
    /// element's and the component's index.
    /// </summary>
    internal sealed partial class RoadElementComponentGridViewModel
    {
        /// <summary>
        /// A feature that is not a FeatureEntity gets DateTime.MinValue; a feature lacking
        /// IDomainObject or IMetadataProvider throws InvalidCastException.
        /// </summary>
        public RoadElementComponentGridViewModel(DomainItemViewModelContext context, IRoad road, IRoadElement roadElement, IRoadElementComponent roadElementComponent, IFeature feature, int roadElementIndex, int componentIndex)
            : base(context, (IDomainObject)feature, ((IMetadataProvider)feature).Representation(), string.Empty, (feature as FeatureEntity)?.DateTime ?? DateTime.MinValue)
        {
            this.road = road;
            this.roadElement = roadElement;
            this.roadElementComponent = roadElementComponent;
            // The lambda captures both indices and casts road to Road only when invoked, so the
            // component is looked up by position then, not now.
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Road)road, r => r.RoadElements[roadElementIndex].Components[componentIndex]));
            this.SetAlignment(feature);
        }
    }
}
