namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// The construction of a horizontal alignment segment row and the fields that the ReadOnlyFlagsAndValues piece
    /// reads under obfuscated names (renamed there).
    /// </summary>
    public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
    {
        private string message;

        private string messageImageKey;

        /// <summary>
        /// A row of an alignment of its own (no road); forceUseHorizontalAlignmentSegmentKind fixes
        /// the kind, e.g. Start for the first row, Undefined leaves it free.
        /// </summary>
        public HorizontalAlignmentSegmentGridViewModel(
            DomainItemViewModelContext context,
            IAlignment alignment,
            IHorizontalAlignmentSegment horizontalAlignmentSegment,
            string name,
            string toolTip,
            string imageKey,
            int index,
            HorizontalAlignmentSegmentKind forceUseHorizontalAlignmentSegmentKind)
            : this(context, null, alignment, horizontalAlignmentSegment, name, toolTip, imageKey, index, -1, forceUseHorizontalAlignmentSegmentKind)
        {
        }

        /// <summary>
        /// A row of the alignment at indexAlignment of the road; the mediator comes from the
        /// context's Expando ("DataMediator"), where the infrastructure data producer puts it.
        /// </summary>
        public HorizontalAlignmentSegmentGridViewModel(
            DomainItemViewModelContext context,
            IRoad road,
            IAlignment alignment,
            IHorizontalAlignmentSegment horizontalAlignmentSegment,
            string name,
            string toolTip,
            string imageKey,
            int index,
            int indexAlignment,
            HorizontalAlignmentSegmentKind forceUseHorizontalAlignmentSegmentKind)
            : base(context, (IDomainObject)horizontalAlignmentSegment, name, toolTip, imageKey, DateTime.MinValue)
        {
            this.road = road;
            this.alignment = alignment;
            this.indexAlignment = indexAlignment;
            this.forceUseHorizontalAlignmentSegmentKind = forceUseHorizontalAlignmentSegmentKind;
            this.isBOP = forceUseHorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Start;
            this.infrastructureDataMediator = context.Expando.TryGetValue("DataMediator", out var mediator) ? mediator as InfrastructureDataMediator : null;
            this.id = new FastLazy<string>(base.Id);
            this.message = string.Empty;
            this.messageImageKey = string.Empty;
            this.horizontalSegmentConstructionData = new HorizontalSegmentConstructionData();
            this.SetSorting<HorizontalAlignmentSegmentGridViewModel>(this.CompareTo);
            this.index = index;
            this.SetHorizontalAlignmentSegment(horizontalAlignmentSegment);
            this.UpdateIndex(index);
        }
    }
}
