namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    using System;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.Controls.Telerik;
#region Telerik
using Telerik.Windows.Controls.Data.PropertyGrid;
#endregion

#pragma warning disable 169
#pragma warning disable 649
#pragma warning disable 1591

    /// <summary>
    /// Presenter for <see cref="IGNSSTrack"/>.
    /// </summary>
    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
    {
        private void UpdateCoordinateQualityDisplayKinds()
        {
            ProjectSettings projectSettings;
            PositionViewModel position;

            projectSettings = ActiveProject.ProjectSettings.Current;
            position = (PositionViewModel)this.technicalPointViewModel.Position;


            using (var coordinateQualityDisplayKinds = new BindableCollectionAppender<EnumValue>(position.QualityDisplayManager.CoordinateQualityDisplayKinds))
            {
                coordinateQualityDisplayKinds.Clear();
#if OTHER_DOMAIN_VERSION
                coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.HorizontalAndHeight));

                if (projectSettings.QualitySettings.ShowThreeDimensionalQuality)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.ThreeDimensional));

                if (projectSettings.QualitySettings.ShowApparentQuality)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.ApparentHorizontalAndHeight));

                if (projectSettings.CoordinateSystemSettings.IsGridDefined)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.GridHorizontalAndHeight));

                if (projectSettings.QualitySettings.ShowApparentThreeDimensionalQuality)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.ApparentThreeDimensional));
#else
                // The built quality display manager offers one kind per coordinate frame, in the
                // order GNSSMeasurementPresenter uses: local grid, then the frames shown.
                coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));
                if (projectSettings.CoordinateSystemSettings.ShowLocalGeodetic)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic));
                if (projectSettings.CoordinateSystemSettings.ShowLocalCartesian)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian));
                if (projectSettings.CoordinateSystemSettings.ShowWGS84Geodetic)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic));
                if (projectSettings.CoordinateSystemSettings.ShowWGS84Cartesian)
                    coordinateQualityDisplayKinds.Add(new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian));
#endif
            }

            this.PropertyViewModel.SetPropertyVisibility(this.positionQualityOutputSelector, ((QualityDisplayManager)position.QualityDisplayManager).CoordinateQualityDisplayKinds.Count != 1);

            if (this.positionQualityOutputSelector == null)
                return;

            position.QualityDisplayManager.SelectedCoordinateQualityDisplayKind = position.QualityDisplayManager.CoordinateQualityDisplayKinds.First();
        }

        private void UpdateCounts()
        {
            IQueryCache queryCache;

            this.gnssTrackViewModel.AutoPointCount = 0;
            this.gnssTrackViewModel.EventCount = 0;
#if OTHER_DOMAIN_VERSION
            this.gnssTrackViewModel.ObservationCount = 0;
#endif
            this.gnssTrackViewModel.StaticPointCount = 0;

#if OTHER_DOMAIN_VERSION
            this.gnssTrackViewModel.ObservationCount = this.gnssTrackViewModel.Observations?.Count() ?? 0;
#endif

            queryCache = this.DocumentContext.QueryCache;
            foreach (var gnssInterval in gnssIntervals)
            {
                foreach (var gnssInstrumentSetup in queryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval])
                {
                    if (gnssInstrumentSetup.IsEvent())
                        this.gnssTrackViewModel.EventCount++;

                    if (gnssInstrumentSetup.IsAutomatic())
                        this.gnssTrackViewModel.AutoPointCount++;
                }

                if (gnssInterval.OccupationKind != OccupationKind.Static)
                    continue;

                this.gnssTrackViewModel.StaticPointCount++;
            }
        }
    }
}
