using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    // The short constructors the line, comparison-map and surface tree builders call: the row takes the feature's representation
    // and date, as AreaTreeBuilder passes them.

    internal sealed partial class LineGridViewModel
    {
        public LineGridViewModel(DomainItemViewModelContext context, ILine line)
            : this(context, line, ((IMetadataProvider)line).Representation(), string.Empty, ((FeatureEntity)line).DateTime)
        {
        }
    }

    internal sealed partial class AreaGridViewModel
    {
        public AreaGridViewModel(DomainItemViewModelContext context, IArea area)
            : this(context, area, ((IMetadataProvider)area).Representation(), string.Empty, ((FeatureEntity)area).DateTime)
        {
        }
    }
}
