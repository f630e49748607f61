using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    /// <summary>
    /// The state of the alignment row (set by SetData) and the constructor the centerline constructor chains to.
    /// </summary>
    internal sealed partial class AlignmentGridViewModel
    {
        private IAlignment alignment;
        private FastLazy<ExtendedAlignment> extendedAligment;

        public AlignmentGridViewModel(DomainItemViewModelContext context, IAlignment alignment)
            : base(context, (IDomainObject)alignment)
        {
        }
    }
}
