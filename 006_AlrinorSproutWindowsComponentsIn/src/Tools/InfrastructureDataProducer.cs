/*
 * Builds grid view models for road infrastructure data: cross-section construction points,
 * horizontal and vertical alignment segments, and station equations. Each factory method
 * constructs one view model on the shared view model context, registers it with the mediator, and
 * returns it to the caller. Construction points are appended to the mediator, while segments and
 * station equations are inserted at the index the caller passes. Most kinds have two overloads:
 * one that works from a template or alignment alone, and one that also carries a road and index
 * arguments. The constructor stores the mediator in the context's Expando before any factory
 * method can run.
 */
namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools
{
    using System;
    using Dom.Infrastructure;
    using Dom.Infrastructure.Road;
    using Dom.Persistence.Settings;
    using Sprout.Extensions;
    using Geomatics.Infrastructure;
    using Utility;
    using ViewModels;
    using Windows.Components.ViewModels;
    using Windows.Components.DocumentContext;
    using Workspace;

    /// <summary>
    /// Defines the <see cref="InfrastructureDataProducer" />
    /// </summary>
    public sealed class InfrastructureDataProducer
    {
        #region  Fields
        /// <summary>
        /// Shared context passed as the first argument to every view model this class creates.
        /// </summary>
        private readonly DomainItemViewModelContext context;
        /// <summary>
        /// Receives every view model created here. Station equation view models are also given this
        /// same mediator.
        /// </summary>
        private readonly InfrastructureDataMediator infrastructureDataMediator;
        #endregion

        #region Constructors
        /// <summary>
        /// The context is required. A null context throws ArgumentNullException before ThrowIfEmpty
        /// runs, and nothing is stored if either check throws. The mediator argument is stored as
        /// given.
        /// </summary>
        internal InfrastructureDataProducer(DomainItemViewModelContext context,
           InfrastructureDataMediator infrastructureDataMediator)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            context.ThrowIfEmpty();

            this.context = context;

            this.infrastructureDataMediator = infrastructureDataMediator;

            // Publishes the mediator on the context's Expando under the key "DataMediator".
            // Because the call is AddOrUpdate, a second producer built on the same context updates
            // that one entry rather than adding another.
            context.Expando.AddOrUpdate("DataMediator", this.infrastructureDataMediator);
        }
        #endregion

        #region Methods
        #region Public Methods

        #region Road Infrastructure Related

        /// <summary>
        /// Template overload, for a point inside a cross-section template. It also carries which
        /// side of the alignment the point lies on and its position on that side.
        /// </summary>
        internal CrossSectionConstructionPointGridViewModel CreateCrossSectionConstructionPointGridViewModel(
            ICrossSectionTemplate crossSectionTemplate,
            ICrossSectionComponentTemplate crossSectionComponentTemplate,
            ICrossSectionConstructionPoint crossSectionConstructionPoint,
            int indexCrossSectionComponentTemplate,
            int indexCrossSectionConstructionPoint,
            bool isPointOnCenterLine,
            SideOfAlignment sideOfAlignment,
            int sideOfalignmentPosition)
        {
            // The point's Name becomes the view model's name, and the next two text arguments are
            // left empty. Name is read before anything is registered, so a null construction point
            // throws here and the mediator is left unchanged.
            var crossSectionConstructionPointViewModel = new CrossSectionConstructionPointGridViewModel(context,
               crossSectionTemplate,
               crossSectionComponentTemplate,
               crossSectionConstructionPoint,
               crossSectionConstructionPoint.Name,
               string.Empty,
               string.Empty,
               indexCrossSectionComponentTemplate,
               indexCrossSectionConstructionPoint,
               isPointOnCenterLine,
               sideOfAlignment,
               sideOfalignmentPosition);

            // Add is used here, not Insert, so construction points go into the mediator in the
            // order they are created, whatever their index arguments.
            infrastructureDataMediator.Add(crossSectionConstructionPointViewModel);

            return crossSectionConstructionPointViewModel;
        }

        /// <summary>
        /// Road overload: the point is located by road, cross section and component, with one index
        /// for each level instead of a side of the alignment.
        /// </summary>
        internal CrossSectionConstructionPointGridViewModel CreateCrossSectionConstructionPointGridViewModel(IRoad road,
         ICrossSection crossSection,
         ICrossSectionComponent crossSectionComponent,
         ICrossSectionComponentTemplate crossSectionComponentTemplate,
         ICrossSectionConstructionPoint crossSectionConstructionPoint,
         int indexCrossSection,
         int indexCrossSectionComponent,
         int indexCrossSectionConstructionPoint,
         bool isPointOnCenterLine)
        {
            var crossSectionConstructionPointViewModel = new CrossSectionConstructionPointGridViewModel(context,
               road,
               crossSection,
               crossSectionComponent,
               crossSectionComponentTemplate,
               crossSectionConstructionPoint,
               crossSectionConstructionPoint.Name,
               string.Empty,
               string.Empty,
               indexCrossSection,
               indexCrossSectionComponent,
               indexCrossSectionConstructionPoint,
               isPointOnCenterLine);

            infrastructureDataMediator.Add(crossSectionConstructionPointViewModel);

            return crossSectionConstructionPointViewModel;
        }

        /// <summary>
        /// The display text is the translation of the kind derived from the segment itself by
        /// HorizontalAlignmentSegmentBuilder. The horizontalAlignmentSegmentKind argument is passed
        /// on separately. The image key also comes from the segment.
        /// </summary>
        internal HorizontalAlignmentSegmentGridViewModel CreateHorizontalAlignmentSegmentGridViewModel(
               IAlignment alignment,
               IHorizontalAlignmentSegment horizontalAlignmentSegment,
               int index,
               HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
        {
            var alignmentSegmentViewModel = new HorizontalAlignmentSegmentGridViewModel(context, alignment,
                       horizontalAlignmentSegment, EnumTranslationProvider.GetTranslation
                       (HorizontalAlignmentSegmentBuilder.GetSegmentKind(horizontalAlignmentSegment)), string.Empty,
                       EntityRepresentationProvider.GetImageKeyForHorizontalAlignmentSegment(horizontalAlignmentSegment),
                       index, horizontalAlignmentSegmentKind);

            // The same index is given to the view model and used as the insert position in the
            // mediator. For example, index 0 places the new segment ahead of all existing entries.
            infrastructureDataMediator.Insert(index, alignmentSegmentViewModel);

            return alignmentSegmentViewModel;
        }

        /// <summary>
        /// Same as the alignment-only overload, plus the road and the alignment's index, which go
        /// to the view model. The insert position is still index, not indexAlignment.
        /// </summary>
        internal HorizontalAlignmentSegmentGridViewModel CreateHorizontalAlignmentSegmentGridViewModel(
              IRoad road,
              IAlignment alignment,
              IHorizontalAlignmentSegment horizontalAlignmentSegment,
              int index,
              int indexAlignment,
        HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
        {
            var alignmentSegmentViewModel = new HorizontalAlignmentSegmentGridViewModel(context, road, alignment,
                       horizontalAlignmentSegment,
                       EnumTranslationProvider.GetTranslation(HorizontalAlignmentSegmentBuilder
                       .GetSegmentKind(horizontalAlignmentSegment)),
                       string.Empty, EntityRepresentationProvider
                       .GetImageKeyForHorizontalAlignmentSegment(horizontalAlignmentSegment),
                       index, indexAlignment, horizontalAlignmentSegmentKind);

            infrastructureDataMediator.Insert(index, alignmentSegmentViewModel);

            return alignmentSegmentViewModel;
        }

        /// <summary>
        /// Vertical counterpart of the horizontal factory. The display text and image key are
        /// derived from the vertical segment through VerticalAlignmentSegmentBuilder and
        /// EntityRepresentationProvider.
        /// </summary>
        internal VerticalAlignmentSegmentGridViewModel CreateVerticalAlignmentSegmentGridViewModel(
               IAlignment alignment,
               IVerticalAlignmentSegment verticalAlignmentSegment,
               int index,
               VerticalAlignmentSegmentKind verticalAlignmentSegmentKind)
        {
            var alignmentSegmentViewModel = new VerticalAlignmentSegmentGridViewModel(context, alignment,
                       verticalAlignmentSegment,
               EnumTranslationProvider.GetTranslation
               (VerticalAlignmentSegmentBuilder.GetSegmentKind(verticalAlignmentSegment)), string.Empty,
                       EntityRepresentationProvider.GetImageKeyForVerticalAlignmentSegment(verticalAlignmentSegment), index, verticalAlignmentSegmentKind);

            infrastructureDataMediator.Insert(index, alignmentSegmentViewModel);

            return alignmentSegmentViewModel;
        }

        /// <summary>
        /// Road overload of the vertical factory. It takes the road and indexAlignment in addition
        /// to the segment's index.
        /// </summary>
        internal VerticalAlignmentSegmentGridViewModel CreateVerticalAlignmentSegmentGridViewModel(
            IRoad road,
            IAlignment alignment,
            IVerticalAlignmentSegment verticalAlignmentSegment,
            int index,
            int indexAlignment,
            VerticalAlignmentSegmentKind verticalAlignmentSegmentKind)
        {
            var alignmentSegmentViewModel = new VerticalAlignmentSegmentGridViewModel(context, road, alignment, verticalAlignmentSegment,
                       EnumTranslationProvider.GetTranslation(VerticalAlignmentSegmentBuilder.GetSegmentKind(verticalAlignmentSegment)),
                       string.Empty, EntityRepresentationProvider.GetImageKeyForVerticalAlignmentSegment(verticalAlignmentSegment), index,
                       indexAlignment, verticalAlignmentSegmentKind);

            infrastructureDataMediator.Insert(index, alignmentSegmentViewModel);

            return alignmentSegmentViewModel;
        }

        /// <summary>
        /// Alignment-only overload for a station equation. It has no road, and the equation is
        /// inserted into the mediator at index.
        /// </summary>
        internal StationEquationGridViewModel CreateStationEquationGridViewModel(
               IAlignment alignment,
               IStationEquation stationEquation,
               int index)
        {
            InfrastructureSettings infrastructureSettings;

            UnitSettings unitSettings;

            // The `as` cast yields null when the document context is not a ProjectDocumentContext.
            // The null-conditional reads below then fall through to new default settings instead
            // of throwing.
            var documentContext = context.DocumentContext as ProjectDocumentContext;

            var setting = documentContext?.InfrastructureSettings?.Current;

            if (setting == null)
            {
                setting = new InfrastructureSettings();
            }

            infrastructureSettings = setting;

            var settings = documentContext?.UnitSettings?.Current;
#pragma warning disable IDE0017 // Simplify object initialization
            if (settings == null)
            {
                settings = new UnitSettings();
            }
#pragma warning restore IDE0017 // Simplify object initialization
            unitSettings = settings;

            // Passes null for the road and -1 in the position where the road overload passes
            // indexAlignment. This view model also receives the mediator itself.
            var viewModel = new StationEquationGridViewModel(context, null, -1, index, alignment, stationEquation, infrastructureDataMediator);

            infrastructureDataMediator.Insert(index, viewModel);

            return viewModel;
        }

        /// <summary>
        /// Road overload for a station equation. Settings are resolved the same way as in the
        /// alignment-only overload.
        /// </summary>
        internal StationEquationGridViewModel CreateStationEquationGridViewModel(
         IRoad road,
         IAlignment alignment,
         IStationEquation stationEquation,
         int index,
         int indexAlignment)
        {
            InfrastructureSettings infrastructureSettings;

            UnitSettings unitSettings;

            var documentContext = context.DocumentContext as ProjectDocumentContext;

#pragma warning disable IDE0031 // Use null propagation
            var setting = documentContext?.InfrastructureSettings?.Current;
#pragma warning restore IDE0031 // Use null propagation

            if (setting == null)
            {
                setting = new InfrastructureSettings();
            }

            infrastructureSettings = setting;

#pragma warning disable IDE0031 // Use null propagation
            var settings = documentContext?.UnitSettings?.Current;
#pragma warning restore IDE0031 // Use null propagation
#pragma warning disable IDE0017 // Simplify object initialization
            if (settings == null)
            {
                settings = new UnitSettings();
            }
#pragma warning restore IDE0017 // Simplify object initialization
            unitSettings = settings;

            // indexAlignment and index are passed in that order, which is the reverse of the
            // method's parameter order.
            var viewModel = new StationEquationGridViewModel(context, road, indexAlignment, index, alignment, stationEquation, infrastructureDataMediator);

            // The mediator is inserted into after the view model has been given a reference to it,
            // so the view model holds that reference before it appears in the mediator's list.
            infrastructureDataMediator.Insert(index, viewModel);

            return viewModel;
        }
        #endregion

        #endregion
        #endregion
    }
}
