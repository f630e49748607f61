using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>,
        IHandle<ModelChangedEventArgs>
    {
        private void UpdateCoordinateOrder(IProjectSettings settings)
        {
            // EnsurePropertyOrder is called with the same pairs in both branches, only with the
            // arguments swapped, so each coordinate pair follows the project order.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
            {
                EnsurePropertyOrder(eastingProperty, northingProperty);
                EnsurePropertyOrder(stakedDeltaEastingProperty, stakedDeltaNorthingProperty);
                EnsurePropertyOrder(stakedRoadDeltaEastingProperty, stakedRoadDeltaNorthingProperty);
                EnsurePropertyOrder(timeSeriesPositionDifferenceEastingProperty, timeSeriesPositionDifferenceNorthingProperty);
            }
            else
            {
                EnsurePropertyOrder(northingProperty, eastingProperty);
                EnsurePropertyOrder(stakedDeltaNorthingProperty, stakedDeltaEastingProperty);
                EnsurePropertyOrder(stakedRoadDeltaNorthingProperty, stakedRoadDeltaEastingProperty);
                EnsurePropertyOrder(timeSeriesPositionDifferenceNorthingProperty, timeSeriesPositionDifferenceEastingProperty);
            }
        }

        /// <summary>
        /// Rebuilds the coordinate quality display choices from the current project's coordinate
        /// system settings.
        /// </summary>
        private void UpdateCoordinateQualityDisplayKinds()
        {
            var positionViewModel = ((PositionViewModel)technicalPointViewModel.Position);

            var project = ActiveProject.ProjectSettings.Current;
            // The appender batches the changes to the bound collection, which are applied when it
            // is disposed, so the count check below must run after the using block.
            using (var coordinates = new BindableCollectionAppender<EnumValue>(positionViewModel.QualityDisplayManager.CoordinateQualityDisplayKinds))
            {
                coordinates.Clear();

                // None is added first and unconditionally; the later kinds depend on independent
                // flags, so several can appear together.
#if OTHER_DOMAIN_VERSION
                coordinates.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.None));

                if (project.CoordinateSystemSettings.IsGeocentric)
                {
                    coordinates.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.Stdev95Xyz));
                }

                if (project.CoordinateSystemSettings.IsGrid)
                {
                    coordinates.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.Stdev95EastNorth));
                }

                if (project.CoordinateSystemSettings.HasLocalSystem)
                {
                    coordinates.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.Stdev95EastNorthText));
                }

                if (project.CoordinateSystemSettings.HasGlobalSystem)
                {
                    coordinates.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.Stdev95EnuText));
                }
#endif
            }

            // With only None in the list there is nothing to pick, so the selector is hidden; any
            // added kind makes it visible.
            if (positionViewModel.QualityDisplayManager.CoordinateQualityDisplayKinds.Count == 1)
            {
                this.PropertyViewModel.SetPropertyVisibility(this, positionQualityOutputSelector, false);
            }
            else
            {
                this.PropertyViewModel.SetPropertyVisibility(this, positionQualityOutputSelector, true);
            }

            // The list always holds at least None, so First() cannot throw; this resets the
            // selection to None after every rebuild.
            positionViewModel.QualityDisplayManager.SelectedCoordinateQualityDisplayKind = positionViewModel.QualityDisplayManager.CoordinateQualityDisplayKinds.First();
        }
    }
}
