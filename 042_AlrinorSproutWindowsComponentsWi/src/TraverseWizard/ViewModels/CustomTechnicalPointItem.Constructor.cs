/*
 * Builds a traverse result row for a technical point. Its adjusted position, and the preliminary
 * one when given, are wrapped in ExtendedPosition with the perspective's ordinate and
 * transformation-set providers.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

    internal partial class CustomTechnicalPointItem
    {
        /// <summary>
        /// A result row of the traverse: the station's point at its adjusted position, beside its preliminary position (if any),
        /// both read in the perspective's ordinate order.
        /// </summary>
        public CustomTechnicalPointItem(DomainItemViewModelContext context, TechnicalPoint technicalPoint, IPosition position, IPosition preliminaryPosition)
            : base(context, technicalPoint)
        {
            // context and its DocumentContext must be non-null, since both are dereferenced here.
            var perspective = context.DocumentContext.Perspective;
            this.position = position;
            this.extendedPosition = new ExtendedPosition(position, perspective.OrdinateProvider, perspective.TransformationSetProvider);
            // Null when no preliminary position is given; no ExtendedPosition is built in that
            // case.
            this.preliminaryExtendedPosition = preliminaryPosition == null ? null : new ExtendedPosition(preliminaryPosition, perspective.OrdinateProvider, perspective.TransformationSetProvider);
            // The third ordinate starts as the adjusted position's orthometric height.
            this.thirdOrdinate = this.extendedPosition.OrthometricHeight;
            this.selectHeightSourceFlyout = new SelectTechnicalPointFlyoutViewModel();
            this.acceptSelectHeightSourceCommand = new DelegateCommand(this.OnAcceptSelectHeightSource);
            this.cancelSelectHeightSourceCommand = new DelegateCommand(this.OnCancelSelectHeightSource);
            // Runs last, after the positions, flyout and commands are in place.
            this.SetTechnicalPoint(technicalPoint);
        }
    }
}
