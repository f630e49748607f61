using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ComparisonMaps
{
    // The constructors ComparisonMapsTreeBuilder calls.

    internal sealed partial class ComparisonMapGridViewModel
    {
        public ComparisonMapGridViewModel(DomainItemViewModelContext context, ComparisonMap comparisonMap)
            : base(context, comparisonMap)
        {
            SetComparisonMap(comparisonMap);
        }
    }

    /// <summary>
    /// A row for one reference of a comparison map side that no entity of the cache stands for (a transformation group): it shows
    /// the reference's key and kind, and selects the map.
    /// </summary>
    internal sealed partial class ComparisonMapReferenceGridItemViewModel
    {
        private readonly FastLazy<string> entityLabel;
        private readonly FastLazy<IObjectReference> objectReference;
        private readonly FastLazy<string> referenceKind;

        public ComparisonMapReferenceGridItemViewModel(DomainItemViewModelContext context, IComparisonMap comparisonMap, IComparisonMapReference reference, int index)
            : base(context, (IDomainObject)comparisonMap, reference.EntityKey)
        {
            this.entityLabel = new FastLazy<string>(() => reference.EntityKey);
            this.referenceKind = EnumTranslationProvider.GetLazyTranslation(reference.ReferenceKind);
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((IEntity)comparisonMap));
        }
    }
}
