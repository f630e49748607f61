using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using ProjectSettings = Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
    {
        private void SetSelectedLocalCrs()
        {
#if OTHER_DOMAIN_VERSION
            // A point that already has a creation CRS keeps its representation; nothing is
            // converted or rewired for it.
            if (this.technicalPointViewModel.Configuration.IsCreatePointCrsSet)
            {
                return;
            }

            // Detach the quality handlers before the position is swapped or edited, so the writes
            // below do not fire them; they are attached again at the end of the method.
            this.UnregisterQualityDisplayManagerEvents();

            var o = this.technicalPointViewModel.Configuration.SelectedLocalCrs?.Value;
            // The selected value can be null or of another type; then nothing is converted, and
            // the quality handlers detached above are attached again.
            if (!(o is CoordinateDisplayManager.LocalPositionDisplayKind))
            {
                this.RegisterQualityDisplayManagerEvents();
                return;
            }

            var local = (CoordinateDisplayManager.LocalPositionDisplayKind)o;

            switch (local)
            {
                case CoordinateDisplayManager.LocalPositionDisplayKind.LocalHeight:
                    if (!this.technicalPointViewModel.Position.IsLocalHeight())
                    {
                        var heightPosition =
                            new ExtendedPosition(this.technicalPointViewModel,
                                this.DocumentContext.Perspective).LocalHeightPosition;

                        if (heightPosition != null)
                        {
                            // On success the converted position replaces the old one, with any
                            // additional data boxed onto it by TryBoxAdditional.
                            this.technicalPointViewModel.Position =
                                this.technicalPointViewModel.TryBoxAdditional<IPosition>(heightPosition);
                        }
                        else
                        {
                            // Without a conversion the old values are not left standing as local
                            // ones: the plan coordinates become NaN and only the CRS changes.
                            this.technicalPointViewModel.Position.X = double.NaN;
                            this.technicalPointViewModel.Position.Y = double.NaN;
                            // A height that is already local is kept; any other height becomes
                            // NaN, because it is not a local height.
                            if (!(this.technicalPointViewModel.Position.HasHeight() &&
                                  this.technicalPointViewModel.Position.IsLocal()))
                            {
                                this.technicalPointViewModel.Position.Z = double.NaN;
                            }

                            this.technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.LocalHeight;
                        }

                        // Rebuild the extended object so that it wraps the new position; the
                        // handler below is attached to its position.
                        this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    }

                    // Runs even when the point was already a local height, so the undulation is
                    // always cleared and the handler always attached for this kind.
                    this.technicalPointViewModel.Position.Undulation = double.NaN;
                    ((ExtendedTechnicalPoint)this.technicalPointViewModel.ExtendedDomainObject).Position
                        .PropertyChanged += this.OnExtendedPositionModified;
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.LocalCartesian:
                    if (!this.technicalPointViewModel.Position.IsLocalCartesian())
                    {
                        var cartesianPosition =
                            new ExtendedPosition(this.technicalPointViewModel,
                                this.DocumentContext.Perspective).LocalCartesianPosition;

                        if (cartesianPosition != null)
                        {
                            this.technicalPointViewModel.Position =
                                this.technicalPointViewModel.TryBoxAdditional<IPosition>(cartesianPosition);
                        }
                        else
                        {
                            this.technicalPointViewModel.Position.X = double.NaN;
                            this.technicalPointViewModel.Position.Y = double.NaN;
                            this.technicalPointViewModel.Position.Z = double.NaN;
                            this.technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.LocalCartesian;
                        }

                        // Cleared only when a conversion took place; a point that is already local
                        // cartesian keeps its undulation.
                        this.technicalPointViewModel.Position.Undulation = double.NaN;
                        this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    }
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.LocalEllipsoidal:
                    if (!this.technicalPointViewModel.Position.IsLocalEllipsoidal())
                    {
                        var ellipsoidalPosition =
                            new ExtendedPosition(this.technicalPointViewModel,
                                this.DocumentContext.Perspective).LocalEllipsoidalPosition;

                        if (ellipsoidalPosition != null)
                        {
                            this.technicalPointViewModel.Position =
                                this.technicalPointViewModel.TryBoxAdditional<IPosition>(ellipsoidalPosition);
                        }
                        else
                        {
                            this.technicalPointViewModel.Position.X = double.NaN;
                            this.technicalPointViewModel.Position.Y = double.NaN;
                            this.technicalPointViewModel.Position.Z = double.NaN;
                            this.technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.LocalEllipsoidal;
                        }

                        this.technicalPointViewModel.Position.Undulation = double.NaN;
                        this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    }
                    break;
            }

            this.RegisterQualityDisplayManagerEvents();
#endif
        }

        /// <summary>
        /// Unlike the local variant, the handlers are detached only after the selection has been
        /// checked, so an unusable selection leaves them attached.
        /// </summary>
        private void SetSelectedWgs84Crs()
        {
#if OTHER_DOMAIN_VERSION
            if (this.technicalPointViewModel.Configuration.IsCreatePointCrsSet)
            {
                return;
            }

            var o = this.technicalPointViewModel.Configuration.SelectedWgs84Crs?.Value;
            if (!(o is CoordinateDisplayManager.WGS84PositionDisplayKind))
            {
                return;
            }

            var wgs84 = (CoordinateDisplayManager.WGS84PositionDisplayKind)o;

            // Detach the quality handlers so that swapping the position does not trigger a quality
            // recalculation part way through.
            this.UnregisterQualityDisplayManagerEvents();

            switch (wgs84)
            {
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Ellipsoidal:
                    if (!technicalPointViewModel.Position.HasWGS84Ellipsoidal())
                    {
                        var ePosition =
                            new ExtendedPosition(technicalPointViewModel,
                                this.DocumentContext.Perspective).WGS84EllipsoidalPosition;

                        if (ePosition != null)
                        {
                            this.technicalPointViewModel.Position =
                                this.technicalPointViewModel.TryBoxAdditional<IPosition>(ePosition);
                        }
                        else
                        {
                            // No WGS84 ellipsoidal position could be derived, so every coordinate
                            // becomes NaN rather than showing values in the old system under the
                            // new CRS.
                            this.technicalPointViewModel.Position.X = double.NaN;
                            this.technicalPointViewModel.Position.Y = double.NaN;
                            this.technicalPointViewModel.Position.Z = double.NaN;
                            this.technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.WGS84Ellipsoidal;
                        }

                        this.technicalPointViewModel.Position.Undulation = double.NaN;
                        this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    }
                    break;
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                    if (!technicalPointViewModel.Position.HasWGS84Cartesian())
                    {
                        var cPosition =
                            new ExtendedPosition(technicalPointViewModel,
                                ((IDocumentContext)this.DocumentContext).Perspective)
                                .WGS84CartesianPosition;

                        if (cPosition != null)
                        {
                            this.technicalPointViewModel.Position =
                                this.technicalPointViewModel.TryBoxAdditional<IPosition>(cPosition);
                        }
                        else
                        {
                            this.technicalPointViewModel.Position.X = double.NaN;
                            this.technicalPointViewModel.Position.Y = double.NaN;
                            this.technicalPointViewModel.Position.Z = double.NaN;
                            this.technicalPointViewModel.Position.CRS = CoordinateReferenceSystem.WGS84Cartesian;
                        }

                        this.technicalPointViewModel.Position.Undulation = double.NaN;
                        this.RefreshExtendedDomainObject(this.technicalPointViewModel);
                    }
                    break;
            }

            this.RegisterQualityDisplayManagerEvents();
#endif
        }

        /// <summary>
        /// Gives a position without quality a default one with a lat/long error circle of 1; an
        /// existing quality is never overwritten.
        /// </summary>
        private void TryCreateCoordinateQuality()
        {
            var positionViewModel = technicalPointViewModel?.Position as PositionViewModel;
            // A position that is not a PositionViewModel, or a missing view model, is left alone.
            if (positionViewModel is null || positionViewModel.Quality != null)
            {
                return;
            }

            var quality = new Quality();
#if OTHER_DOMAIN_VERSION
            quality.LatLongErrorCircle = 1;
#endif
            positionViewModel.Quality = positionViewModel.TryBoxAdditional<IQuality>(quality);
        }

        /// <summary>
        /// Assumes the position is a PositionViewModel; any other implementation makes the cast
        /// throw.
        /// </summary>
        private void UnregisterQualityDisplayManagerEvents()
        {
            var qdm = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
            qdm.CoordinateQualityKindChanged -= OnCoordinateQualityKindChanged;
            qdm.QualityKindChanged -= OnQualityKindChanged;

            // A position without quality has no quality handler to remove.
            if (technicalPointViewModel.Position.Quality == null)
            {
                return;
            }

            ((QualityViewModel)technicalPointViewModel.Position.Quality).PropertyChanged -= RecalculateQuality;
        }

        /// <summary>
        /// Updates <see cref="P:Alrinor.Sprout.Dom.Windows.Gnss.GNSSTrackViewModel.AvailableAntennas" />
        /// with the antenna of the track and the registered antennas.
        /// </summary>
        private void UpdateAvailableAntennas()
        {
            if (gnssTrackViewModel is null)
            {
                return;
            }

            // The default comparer removes duplicates, so the track's own antenna shows only once
            // even when it is also registered.
            var hashSet = new HashSet<IGNSSAntennaInfo>(EqualityComparer<IGNSSAntennaInfo>.Default);
            // The track may have no antenna; only the registered ones are listed then.
            hashSet.AddIfNotNull(gnssTrackViewModel.AntennaInfo);
            hashSet.AddRange(GetAntennaInfos());
            // Natural order sorts embedded numbers by value, for example "Ant 2" before "Ant 10";
            // a plain string sort would put "Ant 10" first.
            gnssTrackViewModel.AvailableAntennas = hashSet.OrderBy(a => a.ToString(),
                NaturalStringComparer.DefaultInstance);
        }

        /// <summary>
        /// Updates the property order.
        /// </summary>
        /// <param name="settings">The settings.</param>
        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            // With XY order the easting and northing definitions swap names instead of being
            // reordered, and the ensured order below is skipped.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.XY)
            {
                PropertyGridExtensions.SwapPropertyDefinitionNames(this.eastingProperty,
                    this.northingProperty);
                return;
            }

            // Any other order places northing before easting.
            EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
        }
    }
}
