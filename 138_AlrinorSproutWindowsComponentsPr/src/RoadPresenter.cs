using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using static Alrinor.Sprout.Windows.Components.Extensions;
using Alrinor.Sprout.Windows.Components.Flyouts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class RoadPresenter : EntityPresenter<IRoad>, IHandle<ModelChangedEventArgs>
    {
        #region Fields

        private PropertyDefinition modifiedStartProperty;
        private RoadViewModel roadViewModel;
        private PropertyDefinition startProperty;

        #endregion

        #region Constructors and Destructors

        public RoadPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        #endregion

        #region Public Methods and Operators

        public override ICollection<Operation> ApplyModifications()
        {
            // Without a pick made through the flyout, the road keeps its centerline.
            if (roadViewModel.SelectedCenterline != null)
            {
#if OTHER_DOMAIN_VERSION
                roadViewModel.SetCenterline(roadViewModel.SelectedCenterline, DocumentContext.Perspective);
#endif
            }
            // The centerline is set directly on the view model, so no operations are returned.
            return null;
        }

        public override bool CanOpenPropertyFlyout(string parameter)
        {
            // The material-layers flyout opens only when the road has at least one layer.
            if (string.Equals(parameter, PropertyDefinitionKeys.PropertyDefinitionName_RoadElements))
                return roadViewModel.RoadElements.Count > 0;

            if (string.Equals(parameter, PropertyDefinitionKeys.PropertyDefinitionName_Alignment))
            {
                // Alignments and string lines are both candidates; the flyout opens only if at
                // least one can serve as this road's centerline.
                var alignments = new List<IAlignment>();
                alignments.AddRange(DocumentContext.QueryCache.Alignments);
                alignments.AddRange(DocumentContext.QueryCache.StringLines);

                return alignments.Any(a => roadViewModel.IsAlignmentApplicableAsCenterline(a));
            }

            return false;
        }

        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            yield return new CommandBinding
                (
                    Alrinor.Sprout.Windows.Controls.Commands.DeleteActiveItem,
                    DeleteActiveItem,
                    CanDeleteActiveItem
                );
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The view model is cached here, and the flyout, command and message handlers all use
            // it afterwards.
            roadViewModel = ViewModel as RoadViewModel;
            if (roadViewModel == null)
                return null;

            var propertyDefinitions = new List<PropertyDefinition>();

            propertyDefinitions.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.PropertyDefinitionName_Generic));
            propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_Surface));

            // The centerline flyout attaches to the generic centerline property; if that property
            // is not in the generic set, no flyout is registered.
            var alignmentProperty = propertyDefinitions.FirstOrDefault(p => p.DisplayName == Resources.PropertyDefinitionName_Centerline);
            if (alignmentProperty != null)
            {
                var alignmentFlyoutViewModel = new SelectAlignmentFlyoutViewModel(DocumentContext, a => roadViewModel.IsAlignmentApplicableAsCenterline(a));
                // The flyout starts on the current centerline so the present choice is shown
                // preselected.
                if (roadViewModel.Centerline != null)
                    alignmentFlyoutViewModel.Alignment = roadViewModel.Centerline;

                RegisterPropertyFlyout(PropertyDefinitionKeys.PropertyDefinitionName_Alignment,
                                       new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectCenterline },
                                       alignmentFlyoutViewModel,
                                       alignmentProperty);
            }

            startProperty = GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_StartStation);
            propertyDefinitions.Add(startProperty);

            // The adjusted start station only matters when the centerline has station equations,
            // so the row appears only then.
            if (roadViewModel?.Centerline?.StationEquations?.Count > 0)
            {
                modifiedStartProperty = GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_AdjustedStartStation);
                propertyDefinitions.Add(modifiedStartProperty);
            }

            propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_Transverse));
            propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_InclusionMode));

            var roadElementsProperty = propertyDefinitions.FirstOrDefault(p => p.DisplayName == Resources.PropertyDefinitionName_MaterialLayers);
            if (roadElementsProperty != null)
                RegisterPropertyFlyout(PropertyDefinitionKeys.PropertyDefinitionName_RoadElements,
                                       new EnhancedFlyout { Title = Resources.FlyoutTitle_MaterialLayers },
                                       new RoadElementsFlyoutViewModel(DocumentContext, roadViewModel.RoadElements),
                                       roadElementsProperty);

            propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_TransverseIndication));
            propertyDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.PropertyDefinitionName_TransverseScale));

            return propertyDefinitions;
        }

        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            if (roadViewModel == null)
                return;

            if (!string.Equals(flyoutId, PropertyDefinitionKeys.PropertyDefinitionName_Alignment))
                return;

            var selectAlignmentVm = viewModel as SelectAlignmentFlyoutViewModel;
            if (selectAlignmentVm == null)
                return;

            var newAlignment = selectAlignmentVm.SelectedAlignment;
            if (newAlignment == null)
                return;

            // Picking the centerline already chosen changes nothing, so the layers keep their
            // current locator.
            if (selectAlignmentVm.SelectedAlignment.IsIdentical(roadViewModel.SelectedCenterline))
                return;

            // The pick is only staged here; ApplyModifications writes it to the road when changes
            // are confirmed.
            roadViewModel.SelectedCenterline = roadViewModel.TryBoxAdditional<IAlignment>(selectAlignmentVm.SelectedAlignment);
            var roadElements = roadViewModel.RoadElements;
            if (roadElements == null)
                return;

            // Every material layer is re-located on the staged centerline so the layers follow the
            // new choice before it is applied.
            roadElements.ForEach(
                re => { re.LocatedBy = roadViewModel.SelectedCenterline; });
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A reload message is skipped entirely, including the settings relabel and the surface
            // refresh.
            if (message.Reload)
                return;

            // Generic settings drive the units shown in the station labels, so the labels are
            // rebuilt.
            if (message.AnyChangesOfType<Dom.GenericSettings>())
            {
                RefreshRoadDetailsProperties();
            }

            // Only surface edits can change the linked library surfaces; other changes stop here.
            if (!message.AnyChangesOfType<Dom.Features.Surface>())
                return;

            // Surfaces are refreshed on an extended road built for the current perspective; when
            // none can be built, nothing refreshes.
            var extendedEntity = roadViewModel.CreateExtended<Dom.Extended.CoordinateSystems.ExtendedRoad>(DocumentContext.Perspective);
            if (extendedEntity == null)
                return;

            (extendedEntity as Dom.Extended.CoordinateSystems.ExtendedRoad)?.RefreshLibrarySurfaces();
        }

        #endregion

        #region Methods
        private void CanDeleteActiveItem(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Removing the surface is off while an object is being created and when no surface is
            // assigned.
            canExecuteRoutedEventArgs.CanExecute = roadViewModel?.SelectedSurface != null && !IsCreateObjectMode;
        }

        private void DeleteActiveItem(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            if (roadViewModel?.SelectedSurface == null)
                return;

            // Clearing the selected surface removes the road's surface assignment; the road itself
            // stays.
            roadViewModel.SelectedSurface = null;
        }

        protected override void OnPresenterAttached()
        {
            // Labels are refreshed on attach because their units depend on the project's base
            // units.
            base.OnPresenterAttached();

            // refresh static properties with units that are dependent on
            // basic project units
            RefreshRoadDetailsProperties();
        }

        private void RefreshRoadDetailsProperties()
        {
            // Nothing to relabel until GetPropertyDefinitions has created the start-station
            // properties; an attach before that is a no-op.
            if (startProperty == null && modifiedStartProperty == null)
                return;

            // Display names are changed on the UI thread because model-change messages may arrive
            // on another thread; the work is queued, not run inline.
            Execute.BeginOnUIThread(() =>
            {
                var ip = ((ProjectPerspective)ActiveProject).InfrastructureSettings.Current;

                if (startProperty != null)
                    startProperty.DisplayName =
                        ip.StationLabel(this,
                            PropertyDefinitionKeys.PropertyDefinitionName_StartStation);

                if (modifiedStartProperty != null)
                    modifiedStartProperty.DisplayName =
                        ip.StationLabel(this,
                            "modified start station");
            });
        }
        #endregion
    }
}
