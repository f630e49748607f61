using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    /// <summary>
    /// The constructors InfrastructureTreeBuilder calls: the horizontal or vertical component of an alignment (referenced through the
    /// alignment), or the bare station-equations row (no component, no reference).
    /// </summary>
    internal sealed partial class AlignmentComponentGridViewModel
    {
        public AlignmentComponentGridViewModel(DomainItemViewModelContext context)
            : base(string.Empty)
        {
            this.context = context;
        }

        public AlignmentComponentGridViewModel(DomainItemViewModelContext context, IAlignment alignment, IHorizontalAlignment horizontalAlignment)
            : this(context)
        {
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Alignment)alignment, a => a.Horizontal));
            this.SetHorizontalAlignment(alignment, horizontalAlignment);
        }

        public AlignmentComponentGridViewModel(DomainItemViewModelContext context, IAlignment alignment, IVerticalAlignment verticalAlignment)
            : this(context)
        {
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Alignment)alignment, a => a.Vertical));
            this.SetVerticalAlignment(alignment, verticalAlignment);
        }
    }
}
