namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Controls;

    using Caliburn.Micro;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Presenter of GNSSTrackViewer.xaml.
    /// </summary>
    internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Called after an operation has been executed.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public override void OnOperationExecuted(IOperation operation)
        {
            // An operation can arrive before PrepareViewModels has run or after the view models
            // were released; nothing is applied then.
            if (this.gnssTrackViewModel == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            var pointRepresentation = (EntityRepresentation)this.DocumentContext.QueryCache.GetSproutDomainObject(this.PresentedItem.PointId);
            
            // ApplyChanges may replace or modify the presented item, so the point representation
            // is looked up first; the notification below then refers to the entity as it was
            // before the changes.
            bool isChanged = this.ApplyChanges();
            
            if (gnssTrackViewModel.TechnicalPointViewModel == null)
            {
                return;
            }

            // The refresh still runs when nothing changed, so the point view model mirrors the
            // state after any operation, not only after this panel's own edits.
            this.RefreshExtendedDomainObject(this.gnssTrackViewModel.TechnicalPointViewModel);

            if (isChanged)
            {
                // The modified event is queued to the UI thread instead of published at once, so
                // listeners react after the current operation handling has finished. It is
                // published only when ApplyChanges reported a change.
                Execute.BeginOnUIThread(() => this.eventAggregator.PublishOnUIThread(new ModifiedEventArgs(pointRepresentation.Id, pointRepresentation.EntityType)));                 
            }
#endif
        }

        /// <summary>
        /// Called when the Presenter and its View are both attached.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            this.UpdatePositionQualityDisplay();
            // The view models must exist before subscribing, because model change messages handled
            // by this presenter read them.
            this.PrepareViewModels();
            this.eventAggregator.Subscribe(this);

            // The source point filter only applies to static tracks, where a single instrument
            // setup holds the point.
            if (this.gnssTrackViewModel.TrackKind == GNSSTrackKind.Static)
            {
                if (this.gnssInstrumentSetupEntityViewModel != null)
                {
                    this.UpdateSourcePointFilter(this.gnssInstrumentSetupEntityViewModel);
                }
            }

            if (this.technicalPointViewModel != null)
            {
                // The coordinate order is taken from the current project settings before the
                // coordinates are filled, so the values land in the order the settings define.
                UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);
                this.RefreshOrdinates(this.technicalPointViewModel, this.coordinateProperties);
            }
        }

        /// <summary>
        /// Called when the Presenter and its View are both being detached.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            // Unsubscribing keeps the aggregator from delivering messages to a detached presenter
            // and from holding it alive.
            this.eventAggregator.Unsubscribe(this);
            base.OnPresenterDetached();
        }

        /// <summary>
        /// Called when the project settings changed.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            // The settings are read before the base class handles the change, and that snapshot is
            // used for the coordinate order below.
            var projectSettings = this.ActiveProject.ProjectSettings.Current;
            base.OnProjectSettingsChanged();
            if (this.technicalPointViewModel != null)
            {
                // Coordinates, order, quality display kinds and position quality are only
                // refreshed when a technical point is shown; without one there is nothing to
                // redraw.
                this.RefreshOrdinates(this.technicalPointViewModel, this.coordinateProperties);
                this.UpdateCoordinateOrder(projectSettings);
                this.UpdateCoordinateQualityDisplayKinds();
                this.UpdatePositionQualityDisplay();
            }
        }

        /// <summary>
        /// Refreshes the extended domain object.
        /// </summary>
        /// <param name="technicalPointViewModel">The technical point view model.</param>
        private void RefreshExtendedDomainObject(TechnicalPointViewModel technicalPointViewModel)
        {
            // The extended object is built only from a view model without errors; otherwise the
            // position is just re-raised so the view shows the current error state.
            if (((IDataErrorInfo)technicalPointViewModel).Error == null)
            {
#if OTHER_DOMAIN_VERSION
                technicalPointViewModel.BoxingContext.ValidationContext.AddResults(technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext));
#else
                technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
#endif
            }
            else
            {
                technicalPointViewModel.Refresh("Position");
            }
        }

        /// <summary>
        /// Applies the modifications for mixed track.
        /// Here, we notify the interval of changes in carrier offset
        /// </summary>
        /// <returns>The operations that represent the changes</returns>
        private ICollection<Operation> ApplyModificationsForMixedTrack()
        {
            var result = new List<Operation>();

            // Carrier offset operations are created only if at least one interval is a
            // GNSSInterval. Every item is then passed, cast with "as", so non GNSSInterval items
            // are passed as null.
            if (this.gnssIntervals.Any(i => i is GNSSInterval))
            {
                foreach (var gnssInterval in this.gnssIntervals)
                {
                    var added = CreateUpdateCarrierOffsetOperations(gnssInterval as GNSSInterval, this.gnssTrackViewModel.CarrierOffset);

                    // Intervals whose carrier offset already matches yield no operations and add
                    // nothing.
                    if (added.Any())
                    {
                        result.AddRange(added);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the modifications for moving track.
        /// </summary>
        /// <returns>The operations that represent the changes</returns>
        private ICollection<Operation> ApplyModificationsForMovingTrack()
        {
            // A moving track is handled through its first interval only; with no intervals, or a
            // first one that is not a GNSSInterval, no operations are produced.
            var interval = this.gnssIntervals.FirstOrDefault() as GNSSInterval;
            var result = new List<Operation>();
            if (interval == null)
            {
                return result;
            }

            if (this.gnssTrackViewModel.IsDirty)
            {
                // The track view model is committed before its modify operation is created, so the
                // operation carries the edited values.
                this.gnssTrackViewModel.Commit();
                result.Add(Operation.Factory.NewModifyOperation(this.gnssTrackViewModel));
            }

            if (this.antennaHeightFlyout.ApplyToAutoPoints || this.antennaHeightFlyout.ApplyToEvents)
            {
                foreach (var setup in this.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
                {
                    // A setup that is both automatic and an event, with both options set, gets two
                    // modify operations, each from its own clone of the unmodified setup.
                    if (this.antennaHeightFlyout.ApplyToAutoPoints && setup.IsAutomatic())
                    {
                        var clonedSetup = setup.CreateWritableClone();
                        clonedSetup.AntennaHeight = this.gnssTrackViewModel.HeightReading;
                        clonedSetup.AntennaCarrierOffset = this.gnssTrackViewModel.CarrierOffset;
                        result.Add(Operation.Factory.NewModifyOperation(setup, clonedSetup));
                    }

                    if (this.antennaHeightFlyout.ApplyToEvents && setup.IsEvent())
                    {
                        var clonedSetup = setup.CreateWritableClone();
                        clonedSetup.AntennaHeight = this.gnssTrackViewModel.HeightReading;
                        clonedSetup.AntennaCarrierOffset = this.gnssTrackViewModel.CarrierOffset;
                        result.Add(Operation.Factory.NewModifyOperation(setup, clonedSetup));
                    }
                }
            }

            // The interval is modified only when height or carrier offset differs beyond the
            // MathPrecision tolerance, so tiny rounding differences create no operation.
            if (!MathPrecision.AlmostEqual(interval.AntennaHeight, this.gnssTrackViewModel.HeightReading) || !MathPrecision.AlmostEqual(interval.AntennaCarrierOffset, this.gnssTrackViewModel.CarrierOffset))
            {
                var clonedOriginal = interval.CreateWritableClone();
                clonedOriginal.AntennaHeight = this.gnssTrackViewModel.HeightReading;
                clonedOriginal.AntennaCarrierOffset = this.gnssTrackViewModel.CarrierOffset;
                result.Add(Operation.Factory.NewModifyOperation(interval, clonedOriginal));
            }

            return result;
        }

        /// <summary>
        /// Applies the modifications for static track.
        /// </summary>
        /// <returns>The operations that represent the changes</returns>
        private List<Operation> ApplyModificationsForStaticTrack()
        {
            var result = new List<Operation>();
            if (this.gnssInstrumentSetupEntityViewModel == null)
            {
                return result;
            }

            // #7185 - Workaround for avoiding altered properties on coordinates (PositionViewModel)
            //         caused by validation engine
            var positionViewModel = this.technicalPointViewModel.Position as PositionViewModel;
            if (positionViewModel != null && positionViewModel.Quality != null)
            {
                var quality = positionViewModel.Quality;
                // Quality is cleared only when all six covariance entries are NaN; a partly filled
                // matrix stays as it is.
                if (double.IsNaN(quality.Q11) && double.IsNaN(quality.Q12) && double.IsNaN(quality.Q13) &&
                    double.IsNaN(quality.Q22) && double.IsNaN(quality.Q23) && double.IsNaN(quality.Q33))
                {
                    positionViewModel.Quality = null;
                }
            }

            // Values are assigned only when they differ beyond tolerance, so an unchanged setup
            // does not become dirty and produces no operation.
            if (!MathPrecision.AlmostEqual(this.gnssInstrumentSetupEntityViewModel.AntennaHeight, this.gnssTrackViewModel.HeightReading))
            {
                this.gnssInstrumentSetupEntityViewModel.AntennaHeight = this.gnssTrackViewModel.HeightReading;
            }

            // Save the antenna carriage offset from the Track View Model
            if (!MathPrecision.AlmostEqual(this.gnssInstrumentSetupEntityViewModel.AntennaCarrierOffset, this.gnssTrackViewModel.CarrierOffset))
            {
                this.gnssInstrumentSetupEntityViewModel.AntennaCarrierOffset = this.gnssTrackViewModel.CarrierOffset;
            }

            if (this.gnssInstrumentSetupEntityViewModel.IsDirty)
            {
                // This flag records that the setup was written through this panel.
                this.isGNSSInstrumentSetupModified = true;
                var originalGNSSInstrumentSetupEntity = (IGNSSInstrumentSetup)this.gnssInstrumentSetupEntityViewModel.OriginalObject;

                // #19526 we need to update the technical point in other IGNSSInstrumentSetup Epochs
                var isTechnicalPointToBeRefresh = !this.gnssInstrumentSetupEntityViewModel.TechnicalPoint.PointRole.IsLessThan(PointRole.Control) &&
                                                  string.Equals(this.gnssInstrumentSetupEntityViewModel.PointId(), originalGNSSInstrumentSetupEntity.PointId());
                this.gnssInstrumentSetupEntityViewModel.Commit();
                result.Add(Operation.Factory.NewModifyOperation(this.gnssInstrumentSetupEntityViewModel));

                if (isTechnicalPointToBeRefresh)
                {
                    var queryCache = this.DocumentContext.QueryCache;
                    // All other instrument setups on any technical point of the same abstract
                    // point get the edited technical point, so every epoch of the point stays
                    // consistent. The setup being edited is left out by reference, since its own
                    // operation was added above.
                    var abstractPointSetups = queryCache.AbstractPointToTechnicalPoints[originalGNSSInstrumentSetupEntity.AbstractPoint()].SelectMany(tp => queryCache.TechnicalPointToGNSSInstrumentSetup[tp])
                                                             .Where(setup => !ReferenceEquals(setup, originalGNSSInstrumentSetupEntity));

                    foreach (var setup in abstractPointSetups)
                    {
                        // Each extra setup is boxed as an additional object of the track view
                        // model, and its modify operation is created after Commit so it holds the
                        // shared technical point.
                        var gnssInstrumentSetupEntityViewModel = (GNSSInstrumentSetupEntityViewModel)this.gnssTrackViewModel.TryBoxAdditional<IGNSSInstrumentSetup>(setup);
                        gnssInstrumentSetupEntityViewModel.TechnicalPoint = this.gnssInstrumentSetupEntityViewModel.TechnicalPoint;
                        gnssInstrumentSetupEntityViewModel.Commit();
                        result.Add(Operation.Factory.NewModifyOperation(gnssInstrumentSetupEntityViewModel));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Assigns the control point to the GNSS instrument setup.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void AssignControlPointToGNSSInstrumentSetup(object sender, ExecutedRoutedEventArgs e)
        {
            var command = this.assignControlPointToGNSSInstrumentSetupCommand;
            if (command != null)
            {
                command.Execute(this.assignControlPointToGNSSInstrumentSetupParameters);
            }
        }

        /// <summary>
        /// Checks if it is safe to assign control point to GNSS instrument setup.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="canExecuteRoutedEventArgs">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void CanAssignControlPointToGNSSInstrumentSetup(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Routing stops here, so no outer handler decides this command for this panel.
            canExecuteRoutedEventArgs.ContinueRouting = false;
            // A missing command or parameters that the command rejects disable the assignment.
            canExecuteRoutedEventArgs.CanExecute = this.assignControlPointToGNSSInstrumentSetupCommand != null && this.assignControlPointToGNSSInstrumentSetupCommand.CanExecute(this.assignControlPointToGNSSInstrumentSetupParameters);
        }

        /// <summary>
        /// Determines whether this instance can convert to selected local position.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>A value indicating whether the test is TRUE or FALSE</returns>
        private bool CanConvertToSelectedLocalPosition(object arg)
        {
            if (this.technicalPointViewModel == null)
            {
                return false;
            }

            // Conversion is offered only for point roles that the instrument setup presenter lists
            // as writable.
            if (!GNSSInstrumentSetupPresenter.WritablePointRoles.Contains(this.technicalPointViewModel.PointRole))
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var metadata = this.technicalPointViewModel.CoordinateDisplayManager?.GetMetadataFromContext(arg);
            // The display kind comes from the context metadata when the display manager has one;
            // otherwise the argument itself must be the enum value, or the cast throws.
            var kind = (Dom.Windows.CoordinateDisplayManager.LocalPositionDisplayKind)(metadata?.Value ?? arg);

            switch (kind)
            {
                case Dom.Windows.CoordinateDisplayManager.LocalPositionDisplayKind.Default:
                    return true;
                case Dom.Windows.CoordinateDisplayManager.LocalPositionDisplayKind.Wgs84:
                    // WGS84 display requires a local cartesian position whose available coordinate
                    // system is WGS84.
                    if ((!this.technicalPointViewModel.Position.IsLocalCartesian() || this.technicalPointViewModel.Position.AvailableCoordinateSystemKind != CoordinateSystemKind.Wgs84))
                    {
                        return false;
                    }

                    break;
                case Dom.Windows.CoordinateDisplayManager.LocalPositionDisplayKind.LocalCartesian:
                    // Geoidal positions are excluded from both local cartesian and local grid
                    // display.
                    if (!this.technicalPointViewModel.Position.IsLocalCartesian() || this.technicalPointViewModel.Position is GeoidalPositionViewModel)
                    {
                        return false;
                    }

                    break;
                case Dom.Windows.CoordinateDisplayManager.LocalPositionDisplayKind.LocalGrid:
                    if (!this.technicalPointViewModel.Position.IsLocalGrid() || this.technicalPointViewModel.Position is GeoidalPositionViewModel)
                    {
                        return false;
                    }

                    break;
                default:
                    // Unknown kinds never allow a conversion.
                    return false;
            }

            return true;
#else
            return false;
#endif
        }

        /// <summary>
        /// Determines whether this instance can convert to selected global position.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>A value indicating whether the test is TRUE or FALSE</returns>
        private bool CanConvertToSelectedWgs84Position(object arg)
        {
            if (this.technicalPointViewModel == null)
            {
                return false;
            }

            if (!GNSSInstrumentSetupPresenter.WritablePointRoles.Contains(this.technicalPointViewModel.PointRole))
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var metadata = this.technicalPointViewModel.CoordinateDisplayManager?.GetMetadataFromContext(arg);
            // As for the local case, the argument is used directly when no metadata is found.
            var kind = (Dom.Windows.CoordinateDisplayManager.WGS84PositionDisplayKind)(metadata?.Value ?? arg);

            switch (kind)
            {
                case Dom.Windows.CoordinateDisplayManager.WGS84PositionDisplayKind.Default:
                    if (this.technicalPointViewModel.Position is GeoidalPositionViewModel)
                    {
                        return false;
                    }

                    break;
                case Dom.Windows.CoordinateDisplayManager.WGS84PositionDisplayKind.Geodedic:
                    if (!this.technicalPointViewModel.Position.IsGeodedic())
                    {
                        return false;
                    }

                    break;
                default:
                    return false;
            }

            // Even when the kind is allowed, a position that is already local cannot be shown as a
            // WGS84 position.
            return !this.technicalPointViewModel.Position.IsLocal();
#else
            return false;
#endif
        }
    }
}
