using System.Collections.Generic;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Level;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Property panel for a levelling line. With the height method it offers start and end point
    /// pickers; with any other method it offers a button that opens the levelling processing
    /// wizard.
    /// </summary>
    internal sealed class LevelLineApplicationPresenter : EntityPresenter<ILevelLineApplication>
    {
        private LevelLineApplicationViewModel levelLineApplicationViewModel;
        private SelectTechnicalPointFlyoutViewModel selectEndPointFlyout;
        private SelectTechnicalPointFlyoutViewModel selectStartPointFlyout;

        public LevelLineApplicationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.levelLineApplicationViewModel = this.ViewModel as LevelLineApplicationViewModel;
            // A null return means no definitions at all. This happens when the view model is not a
            // LevelLineApplicationViewModel or the extended object cannot be built for the current
            // perspective.
            if(this.levelLineApplicationViewModel?.CreateExtended<ExtendedLevelLineApplication>(this.DocumentContext.Perspective) == null)
                return null;
            var levelLineMethod = this.ViewModel.Method;
            // The method picks the definition group. Only the height method shows the start and
            // end point properties that the flyouts attach to.
            var result = this.GetPropertyDefinitions(levelLineMethod == LevelMethod.Height ? "GroupName_LevelLineWithHeight" : "GroupName_LevelLineWithoutHeight");
            // Both pickers list only points with an orthometric height in the active project. They
            // are rebuilt every time the definitions are rebuilt.
#if OTHER_DOMAIN_VERSION
            this.selectStartPointFlyout = new SelectTechnicalPointFlyoutViewModel(p => p.HasOrthometricHeight(this.ActiveProject));
            this.selectEndPointFlyout = new SelectTechnicalPointFlyoutViewModel(p => p.HasOrthometricHeight(this.ActiveProject));
#endif
            // Without the levelling processing licence, the definitions are shown without flyouts
            // or the wizard button.
            if(!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_Level))
                return result;
            var selectionExtension = this.PresentedItem.SelectionItem.SelectionExtension as AdjustmentResultSelectionExtension;
            // In adjustment result read-only mode, editing controls are left off so the line
            // cannot be changed from here.
            if(selectionExtension?.IsReadOnlyMode == true)
                return result;
            switch(levelLineMethod)
            {
                case LevelMethod.Height:
                    {
                        // Definitions are matched by their localized display name. If the resource
                        // text and the definition name differ, no picker is registered.
                        var startPointDefinition = result.Find(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_StartPoint));
                        if(startPointDefinition != null)
                            this.RegisterPropertyFlyout(
                                "StartPoint",
                                new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectStartPoint },
                                this.selectStartPointFlyout,
                                startPointDefinition);
                        var endPointDefinition = result.Find(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_EndPoint));
                        if(endPointDefinition != null)
                            this.RegisterPropertyFlyout(
                                "EndPoint",
                                new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectEndPoint },
                                this.selectEndPointFlyout,
                                endPointDefinition);
                    }
                    break;
                default:
                    // Any method other than height gets a wizard button instead of point pickers.
                    // The button's parameters carry this single levelling line.
#if OTHER_DOMAIN_VERSION
                    this.RegisterCategoryButton(
                        ApplicationCommand.Create(ApplicationCommandActions.Processing.Wizards.LongitudinalLevelLine.OpenLongitudinalLevelLineProcessingWizard, false),
                        new LevelLineApplicationParameters(
                            this.DocumentContext,
                            new[] { ObjectProvider<LevelLineApplication>.TryCreate(((LevelLineApplicationViewModel)this.ViewModel).BoxedObject) }),
                        1,
                        null,
                        Resources.Tooltip_OpenLevelLineProcessingWizard);
#endif
                    break;
            }
            return result;
        }

        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            // The same handler serves both pickers. The flyout id must match the strings given to
            // RegisterPropertyFlyout.
            if(!string.Equals(flyoutId, "StartPoint") &&
               !string.Equals(flyoutId, "EndPoint"))
                return;
            var flyoutViewModel = viewModel as SelectTechnicalPointFlyoutViewModel;
            // A cancelled or empty selection leaves the current point unchanged.
            if(flyoutViewModel?.SelectedTechnicalPoint == null)
                return;
            // The field is only set by GetPropertyDefinitions. Before that call it is null and the
            // selection is dropped.
            if(this.levelLineApplicationViewModel == null)
                return;
            // The chosen point is boxed into this view model's context before it is assigned.
            if(string.Equals(flyoutId, "StartPoint"))
                this.levelLineApplicationViewModel.StartPoint = this.levelLineApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(flyoutViewModel.SelectedTechnicalPoint);
            else
                this.levelLineApplicationViewModel.EndPoint = this.levelLineApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(flyoutViewModel.SelectedTechnicalPoint);
        }

        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            var result = base.CreateBoxingContext(item);
            // Level setups are left out of boxing, so the grid does not build view models for the
            // setup list.
            result.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<ILevelLineApplication, List<ILevelSetup>>(x => x.LevelSetups));
            return result;
        }
    }
}
