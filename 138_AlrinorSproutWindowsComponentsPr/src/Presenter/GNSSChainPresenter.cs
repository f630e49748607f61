/*
 * Fills the property grid for a GNSS chain. It lists the grid's properties in four categories:
 * general, base information, time and geometry. When the presenter is attached, it first computes
 * derived view-model values: start time, end time and duration from the occupations, the station
 * label, and the track's antenna height, carrier offset and logging rate. It also wraps the
 * chain's default layer in a display view model. Visibility or lock changes made there are written
 * back to the layer and saved through the project's layer provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;
using LayerProvider = Alrinor.Sprout.Workspace.LayerProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed class GNSSChainPresenter : EntityPresenter<IGNSSChain>
    {
        public GNSSChainPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        #region IPropertyGridPresenter overrides

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Categories are appended in this order, so the grid receives them grouped as general,
            // base information, time and geometry.
            var properties = new List<PropertyDefinition>();

            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.GeneralCategory));
            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.BaseInformationCategory));
            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.TimeCategory));
            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.GeometryCategory));

            return properties;
        }

        #endregion

        #region EntityPresenter overrides

        protected override void OnPresenterAttached()
        {
            // Runs before the base attach, so the derived values are already on the view model
            // when the base logic executes.
            PrepareViewModel();

            base.OnPresenterAttached();
        }

        #endregion

        #region Private methods

        private string GetResultName(GNSSChainViewModel chainViewModel)
        {
            return String.Empty;
        }

        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            // Only layer property view models are handled; events from any other sender are
            // ignored.
            if (sender is LayerViewModelProvider.LayerPropertyViewModel viewModel)
            {
                var layer = viewModel.Layer;

                layer.IsVisible = viewModel.IsVisible;
                layer.IsLocked = viewModel.IsLocked;

                ((LayerProvider)ActiveProject.LayerProvider).SaveChanges(
                    null,
                    new List<ILayer> { layer },
                    null);
            }
        }

        private void PrepareViewModel()
        {
            if (ViewModel is GNSSChainViewModel viewModel)
            {
                {
                    // Positions are sorted by start so the first and last give the chain's time
                    // span, e.g. starts at 10:00, 10:05 and 10:20 give StartTime 10:00 and EndTime
                    // 10:20.
                    var serialized = viewModel.Positions
                        .OrderBy(x => x.StartOfOccupation)
                        .ToList();
                    var startTime = serialized.FirstOrDefault()?.StartOfOccupation;
                    var endOccupation = serialized.LastOrDefault();
                    // The end time is the start of the last occupation, not its end.
                    var endTime = endOccupation?.StartOfOccupation;

                    // set start time when serialized
                    if (startTime != null)
                    {
                        viewModel.StartTime = startTime.ToDateTime(DateTimeKind.Local);
                    }

                    // set end time when serialized
                    if (endTime != null)
                    {
                        viewModel.EndTime = endTime.ToDateTime(DateTimeKind.Local);
                    }

                    // Computed from whatever StartTime and EndTime hold after the updates above;
                    // with no positions, the earlier values are kept. In the example, 10:20 −
                    // 10:00 gives 20 minutes.
                    viewModel.Duration = viewModel.EndTime - viewModel.StartTime;
                }

                RefreshLayer(viewModel);

                viewModel.FromStationId =
                    viewModel.Reference?.Representation().Label ?? String.Empty;
                viewModel.ResultName = GetResultName(viewModel);

                {
                    var intervals = DocumentContext.QueryCache
                        .GNSSTrackToGNSSIntervals[viewModel.Track]
                        .OrderBy(x => x.StartOfOccupation)
                        .ToList();
                    // The first static interval in time order supplies the antenna values; without
                    // one, height and offset become NaN.
                    var intervalTrack = intervals.FirstOrDefault(i => i.OccupationKind == OccupationKind.Static);
                    ((GNSSTrackViewModel)viewModel.Track).HeightReading =
                        intervalTrack?.AntennaHeight ?? Double.NaN;
                    ((GNSSTrackViewModel)viewModel.Track).CarrierOffset =
                        intervalTrack?.AntennaCarrierOffset ?? Double.NaN;
                    ((GNSSTrackViewModel)viewModel.Track).LoggingRate =
                        GNSSIntervalViewModel.GetLoggingRateString(intervals)
                        + " "
                        + Properties.Resources.Abbreviation_Second;
                }
            }
        }

        private void RefreshLayer(GNSSChainViewModel chainViewModel)
        {
            // The default layer is looked up for the presenter's ViewModel, which is the chain
            // being shown.
            var propertyViewModel =
                new LayerViewModelProvider.LayerPropertyViewModel(
                    ActiveProject.LayerFactory.GetDefaultLayer(ViewModel));

            chainViewModel.DisplayLayer = propertyViewModel;

            // update layer visibility and locked properties
            propertyViewModel.LayerChanged += LayerSettingsChanged;
        }

        #endregion
    }
}
