/*
 * Backs one grid row of a wizard that recomputes TPS instrument setups. It wraps a
 * TPSInstrumentSetupViewModel and exposes its station, position, method, source and per-method
 * flags for which technical points can be edited and which delta cells are shown.
 * SetTPSInstrumentSetup first clears the row with Reset and then refills it from the wrapped
 * setup; Update does that and then runs Calculate. Calculate clears the observation deltas,
 * chooses SetupCalculationOptions, and runs a StationSetup that is built on the first call and
 * reused after that. It then rebuilds the deferred position and the shift and rotation between the
 * boxed setup's point and the current one. Accepting a point in the flyout, or a TargetSource
 * change while CanUpdateOnTargetSourceChanged is set, also leads to Calculate.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using Numerics = Alrinor.Sprout.Geomatics.Math.Numerics;
    /// <summary>
    /// Represents a view model for a row in the grid view of the UpdateSetupsWizard.
    /// </summary>
    public sealed partial class TPSInstrumentSetupGridViewModel : DomainItemViewModel
    {
        #region Private Fields
        /// <summary>
        /// Handed to the StationSetup constructor, still wrapped in its Lazy, when Calculate builds
        /// that object for the first time.
        /// </summary>
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;

        /// <summary>
        /// Reset writes true and a failed calculation writes false straight into this field, so
        /// those writes raise no CanUpdate notification of their own.
        /// </summary>
        bool canUpdate;
        private DateTime dateTime;
        /// <summary>
        /// Deferred position of the current technical point. It is null after Reset until
        /// RefreshTechnicalPoint runs with a non-null point, and the ordinate and height getters
        /// return NaN while it is null.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        /// <summary>
        /// Deferred position of the boxed setup's technical point, which ShiftAndRotateSetup uses
        /// as the reference for the shift. It stays null when that point is null.
        /// </summary>
        private FastLazy<ExtendedPosition> initialExtendedPosition;
        private bool isFlyoutOpen;
        private FastLazy<string> method;
        /// <summary>
        /// Null from Reset until Calculate assigns a new lazy, so every delta getter returns NaN
        /// before the first calculation and again after SetTPSInstrumentSetup runs.
        /// </summary>
        private FastLazy<ShiftAndRotateSetup> shiftAndRotateSetup;
        private FastLazy<string> source;
        /// <summary>
        /// Reset does not clear this field, so a setup set later is fed into the same instance
        /// through StationSetup.Update.
        /// </summary>
        private StationSetup stationSetup;
        /// <summary>
        /// Copied from the wrapped setup in SetTPSInstrumentSetup, taking the enum default when
        /// there is no setup application. Calculate, ResetTPSSetupObservation and the TargetSource
        /// handler all branch on this copy.
        /// </summary>
        private TPSSetupMethod tpsSetupMethod;

        private readonly ICommand acceptSelectTechnicalPointCommand;
        /// <summary>
        /// Guards OnTpsSetupObservationViewModelPropertyChanged: while it is false, TargetSource
        /// changes trigger no recalculation.
        /// </summary>
        private bool canUpdateOnTargetSourceChanged;
        private readonly ICommand cancelSelectTechnicalPointCommand;
        private bool canModifySourceTechnicalPoint;
        private bool canModifyTargetSourceTechnicalPoint;
        private string dataSourceName;
        private bool isDeltaFirstOrdinateVisible;
        private bool isDeltaHeightVisible;
        private bool isDeltaAzimuthVisible;
        private bool isDeltaHorizontalDistanceVisible;
        private bool isDeltaSecondOrdinateVisible;
        private bool isDeltaSlopeDistanceVisible;
        private readonly SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyout;
        private string station;
        private TPSInstrumentSetupViewModel tpsInstrumentSetupViewModel; 
        #endregion

        #region Properties
        /// <summary>
        /// Gets a command for accepting the technical point selection.
        /// </summary>
        public ICommand AcceptSelectTechnicalPointCommand
        {
            get { return acceptSelectTechnicalPointCommand; }
        }

        /// <summary>
        /// Gets or sets if the canUpdate value shall be computed automatically if the target source changes.
        /// </summary>
        public bool CanUpdateOnTargetSourceChanged
        {
            get { return canUpdateOnTargetSourceChanged; }
            set
            {
                // Unlike the CanUpdate setter, this setter raises no property change notification.
                canUpdateOnTargetSourceChanged = value;
            }
        }

        /// <summary>
        /// Gets a command for canceling the technical point selection.
        /// </summary>
        public ICommand CancelSelectTechnicalPointCommand
        {
            get { return cancelSelectTechnicalPointCommand; }
        }

        /// <summary>
        /// Gets if the source technical points can be modified.
        /// </summary>
        public bool CanModifySourceTechnicalPoint
        {
            get { return canModifySourceTechnicalPoint; }
            private set
            {
                canModifySourceTechnicalPoint = value;
            }
        }

        /// <summary>
        /// Gets if the target source technical points can be modified.
        /// </summary>
        public bool CanModifyTargetSourceTechnicalPoint
        {
            get { return canModifyTargetSourceTechnicalPoint; }
            private set
            {
                canModifyTargetSourceTechnicalPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets if the setup can be updated.
        /// </summary>
        public bool CanUpdate
        {
            get { return canUpdate; }
            set
            {
                // The equality check stops redundant notifications. This setter and IsFlyoutOpen
                // are the only ones here that notify.
                if ( value != canUpdate )
                {
                    canUpdate = value;
                    NotifyOfPropertyChange( "CanUpdate" );
                }
            }
        }

        /// <summary>
        /// Gets the name of the data source from which the setup originates.
        /// </summary>
        public string DataSourceName
        {
            get { return dataSourceName; }
            private set
            {
                dataSourceName = value;
            }
        }

        /// <summary>
        /// Gets the date and time of the setup.
        /// </summary>
        public override DateTime DateTime { get { return dateTime; } }

        /// <summary>
        /// Gets the delta of the first ordinate.
        /// </summary>
        /// <value>
        /// The delta of the first ordinate.
        /// </value>
        public double DeltaFirstOrdinate
        {
            get
            {
                // Each missing link returns NaN. This covers the time before Calculate has
                // produced a shift and the case where ShiftAndRotateSetup returned null.
                if ( shiftAndRotateSetup == null || shiftAndRotateSetup.Value == null || shiftAndRotateSetup.Value.Shift == null )
                    return double.NaN;

                // Maps the shift to the display order. Under EastingNorthing, DX is shown first;
                // under any other order this column shows DY. For example, a shift of DX 0.02 and
                // DY -0.01 shows -0.01 here when the order is northing first.
                if ( this.Context.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder ==
                     CoordinateOrder.EastingNorthing )
                {
                    return shiftAndRotateSetup.Value.Shift.DX;
                }
                // NE order switch DX to DY
                else
                {
                    return shiftAndRotateSetup.Value.Shift.DY;
                }
            }
        }

        /// <summary>
        /// Gets the delta of the azimuth.
        /// </summary>
        /// <value>
        /// The delta of the azimuth.
        /// </value>
        public double DeltaOrientation
        {
            get
            {
                if ( shiftAndRotateSetup == null )
                    return double.NaN;

                // The cast to nullable lets a missing setup object fall through to the NaN result
                // below.
                double? rotation = shiftAndRotateSetup.Value == null ? null : (double?) shiftAndRotateSetup.Value.Rotation;

                if ( !rotation.HasValue )
                    return double.NaN;

                return rotation.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the delta of the second ordinate.
        /// </summary>
        /// <value>
        /// The delta of the second ordinate.
        /// </value>
        public double DeltaSecondOrdinate
        {
            get
            {
                // Mirrors DeltaFirstOrdinate with the axes swapped, so when a shift exists the two
                // columns show DX and DY in the order the coordinate settings require.
                if ( shiftAndRotateSetup == null || shiftAndRotateSetup.Value == null || shiftAndRotateSetup.Value.Shift == null )
                    return double.NaN;

                if ( this.Context.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder ==
                     CoordinateOrder.EastingNorthing )
                {
                    return shiftAndRotateSetup.Value.Shift.DY;
                }
                else
                {
                    return shiftAndRotateSetup.Value.Shift.DX;
                }
            }
        }

        /// <summary>
        /// Gets the delta of the third ordinate.
        /// </summary>
        /// <value>
        /// The delta of the third ordinate.
        /// </value>
        public double DeltaThirdOrdinate
        {
            get
            {
                if ( shiftAndRotateSetup == null )
                    return double.NaN;

                // Any link may be null; DZ is read only when the shift exists, and NaN is returned
                // otherwise.
                IPositionDifference shift = shiftAndRotateSetup.Value == null ? null : shiftAndRotateSetup.Value.Shift;

                double? dz = shift == null ? null : (double?) shift.DZ;

                if ( !dz.HasValue )
                    return double.NaN;

                return dz.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the first ordinate of the extended position.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                // The value comes from the lazy that RefreshTechnicalPoint built for the point
                // that was current at that time.
                if ( extendedPosition == null )
                    return double.NaN;

                return extendedPosition.Value.FirstValue;
            }
        }

        /// <summary>
        /// Gets if the DeltaFirstOrdinate cell is visible.
        /// </summary>
        public bool IsDeltaFirstOrdinateVisible
        {
            get { return isDeltaFirstOrdinateVisible; }
            private set
            {
                isDeltaFirstOrdinateVisible = value;
            }
        }

        /// <summary>
        /// Gets if the DeltaHeight cell is visible.
        /// </summary>
        public bool IsDeltaHeightVisible
        {
            get { return isDeltaHeightVisible; }
            private set
            {
                isDeltaHeightVisible = value;
            }
        }

        /// <summary>
        /// Gets if the DeltaAzimuth cell is visible.
        /// </summary>
        public bool IsDeltaAzimuthVisible
        {
            get { return isDeltaAzimuthVisible; }
            private set
            {
                isDeltaAzimuthVisible = value;
            }
        }

        /// <summary>
        /// Gets if the DeltaHorizontalDistance cell is visible.
        /// </summary>
        public bool IsDeltaHorizontalDistanceVisible
        {
            get { return isDeltaHorizontalDistanceVisible; }
            private set
            {
                isDeltaHorizontalDistanceVisible = value;
            }
        }

        /// <summary>
        /// Gets if the DeltaSecondOrdinate cell is visible.
        /// </summary>
        public bool IsDeltaSecondOrdinateVisible
        {
            get { return isDeltaSecondOrdinateVisible; }
            private set
            {
                isDeltaSecondOrdinateVisible = value;
            }
        }

        /// <summary>
        /// Gets if the DeltaSlopeDistance cell is visible.
        /// </summary>
        public bool IsDeltaSlopeDistanceVisible
        {
            get { return isDeltaSlopeDistanceVisible; }
            private set
            {
                isDeltaSlopeDistanceVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets the is flyout opened.
        /// </summary>
        /// <value>
        /// The is flyout opened.
        /// </value>
        public bool IsFlyoutOpen
        {
            get { return isFlyoutOpen; }
            set
            {
                // Notifies only on a real change, so setting the same state twice does not reopen
                // or re-close the flyout view.
                if ( isFlyoutOpen != value )
                {
                    isFlyoutOpen = value;
                    NotifyOfPropertyChange("IsFlyoutOpen");
                }
            }
        }

        /// <summary>
        /// Gets the setup method.
        /// </summary>
        public string Method { get { return method.Value; } }

        /// <summary>
        /// Gets the orthometric height of the extended position.
        /// </summary>
        public double OrthometricHeight
        {
            get
            {
                if ( extendedPosition == null )
                    return double.NaN;

                return extendedPosition.Value.OrthometricHeight;
            }
        }

        /// <summary>
        /// Gets the instrument scale.
        /// </summary>
        public double Scale { get { return TPSInstrumentSetupViewModel.Scale(); } }

        /// <summary>
        /// Gets the second ordinate of the extended position.
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                if ( extendedPosition == null )
                    return double.NaN;

                return extendedPosition.Value.SecondValue;
            }
        }

        /// <summary>
        /// Gets the technical point selection flyout.
        /// </summary>
        public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout
        {
            get { return selectTechnicalPointFlyout; }
        }

        /// <summary>
        /// Gets the source of the setup.
        /// </summary>
        public string Source { get { return source.Value; } }

        /// <summary>
        /// Gets the station name.
        /// </summary>
        public string Station
        {
            get { return station; }
            private set
            {
                station = value;
            }
        }
        
        /// <summary>
        /// Gets the TPSInstrumentSetupViewModel.
        /// </summary>
        public TPSInstrumentSetupViewModel TPSInstrumentSetupViewModel
        {
            get { return tpsInstrumentSetupViewModel; }
            private set
            {
                tpsInstrumentSetupViewModel = value;
            }
        }

        /// <summary>
        /// Gets the tpsSetupObservation technical point filter.
        /// </summary>
        private Func<ITechnicalPoint, bool> TechnicalPointFilter
        {
            get
            {
                // The minimum dimension is Static3d when the wrapped setup already has a position
                // with XYZ. Otherwise it is the minimum source dimension that
                // TPSSetupApplicationMetadata gives for the setup method. The filter that comes
                // back may be null, which selects the second branch below.
                Func<ITechnicalPoint, bool> dimensionFilter =
                    SelectTechnicalPointFlyoutViewModel.CreateMinimumDimensionFilter( TPSInstrumentSetupViewModel.Position() != null &&
                                                                                      TPSInstrumentSetupViewModel.Position().HasXYZ()
                                                                                          ? DimensionKind.Static3d
                                                                                          : TPSSetupApplicationMetadata.GetMinimumSourceDimension( TPSInstrumentSetupViewModel.SetupApplication.SetupMethod ) );

                // The measurements of this setup, looked up in the document's query cache with the
                // wrapped view model as key. Points that they target are kept out of the
                // selection.
                IDictionary<ISetup, ISet<TPSMeasurement>> queryCache = this.Context.DocumentContext.QueryCache.SetupToTPSMeasurement;
                ISet<TPSMeasurement> measurements = queryCache[TPSInstrumentSetupViewModel];

                if ( dimensionFilter != null )
                {
                    // The && chain short-circuits, so a point that fails the dimension filter
                    // never reaches the scan over the measurements.
                    return tp =>
                           // Only valid points must pass the dimension filter.
                           dimensionFilter( tp ) &&
                           // Points targeted by a measurement of the setup are excluded.
                           !measurements.Any(
                               m =>
                               m.Target != null &&
                               m.TargetTechnicalPoint().IsIdentical( tp ) ) &&
                           // The point must have a local grid position and an orthometric height.
                           ExtendedTechnicalPoint.HasLocalGridPosition( tp, Context.DocumentContext.Perspective ) &&
                           ExtendedTechnicalPoint.HasOrthometricHeight( tp, Context.DocumentContext.Perspective );
                }
                else
                {
                    // The same predicate without the dimension check, used when
                    // CreateMinimumDimensionFilter returned null.
                    return tp =>
                           // Points targeted by a measurement of the setup are excluded.
                           !measurements.Any(
                               m =>
                               m.Target != null &&
                               m.TargetTechnicalPoint().IsIdentical( tp ) ) &&
                           // The point must have a local grid position and an orthometric height.
                           ExtendedTechnicalPoint.HasLocalGridPosition( tp, Context.DocumentContext.Perspective ) &&
                           ExtendedTechnicalPoint.HasOrthometricHeight( tp, Context.DocumentContext.Perspective );
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Called when [select technical point].
        /// </summary>
        public void OnSelectTechnicalPoint()
        {
            // The open flag is set before the flyout view model is activated through Caliburn's
            // IActivate.
            IsFlyoutOpen = true;
            if ( SelectTechnicalPointFlyout != null )
                ((IActivate)SelectTechnicalPointFlyout).Activate();
        }

        internal void RevertDomainViewModel()
        {
            // A clean setup is left alone. After a revert the row is rebuilt by
            // SetTPSInstrumentSetup without Calculate, so shiftAndRotateSetup stays null and the
            // delta cells show NaN.
            if ( TPSInstrumentSetupViewModel.IsDirty )
            {
                TPSInstrumentSetupViewModel.Revert();
                SetTPSInstrumentSetup( TPSInstrumentSetupViewModel );
                // Needed because most setters here raise no notification of their own.
                Refresh();
            }
        }

        internal void Update()
        {
            // Re-derives the method, flags and positions from the wrapped setup first, so
            // Calculate branches on current values.
            SetTPSInstrumentSetup( TPSInstrumentSetupViewModel );
            Calculate();
        }

        private void Calculate()
        {
            // Clears the deltas of every observation first, so a failed calculation leaves no
            // values from an earlier run.
            foreach ( ITPSSetupObservation tpsSetupObservation in TPSInstrumentSetupViewModel.SetupApplication.SetupObservations )
            {
                ResetTPSSetupObservation( tpsSetupObservation );
            }

            // These are the options currently stored on the setup application;
            // ResetTPSSetupObservation has just read the same stored options.
            SetupCalculationOptions setupCalculationOptions = TPSInstrumentSetupViewModel.SetupApplication.SetupCalculationOptions;

            // Derive the options from the setup method unless something is to be retained.
            if ( !setupCalculationOptions.HasFlag( SetupCalculationOptions.RetainScale ) &&
                 !setupCalculationOptions.HasFlag( SetupCalculationOptions.RetainDirection ) &&
                 !setupCalculationOptions.HasFlag( SetupCalculationOptions.RetainScaleAndDirection ) )
            {
                // Runs only when no retain flag is set, and then replaces the stored options with
                // those derived from the method. With any retain flag the stored options are kept
                // and this block adds no SkipZCalculation.
                setupCalculationOptions = TPSSetupNumerics.ToSetupComputationParameters( tpsSetupMethod );

                if ( !double.IsNaN( TPSInstrumentSetupViewModel.SetupApplication.Scale ) &&
                     ( tpsSetupMethod == TPSSetupMethod.ScaleMeasurementWithOrientation ||
                       tpsSetupMethod == TPSSetupMethod.DirectionMeasurementWithInitialOrientation ||
                       tpsSetupMethod == TPSSetupMethod.ScaleMeasurementWithInitialOrientation ||
                       tpsSetupMethod == TPSSetupMethod.GpsMeasurement ) )
                {
                    // With a known scale these four methods skip the height computation. For
                    // example, ScaleMeasurementWithOrientation with a scale of 1.0002 gets
                    // SkipZCalculation, while the same method with a NaN scale does not.
                    setupCalculationOptions |= SetupCalculationOptions.SkipZCalculation;
                }
            }

            if ( tpsSetupMethod == TPSSetupMethod.DirectionMeasurementWithOrientation ||
                 tpsSetupMethod == TPSSetupMethod.MeasurementsWithoutOrientation )
            {
                // For these two methods the height is skipped whatever the retain flags or the
                // scale are.
                setupCalculationOptions |= SetupCalculationOptions.SkipZCalculation;
            }

            if ( tpsSetupMethod == TPSSetupMethod.MeasurementsWithoutOrientation )
            {
                // Only the first observation defines the azimuth; any other observations play no
                // part here.
                ITPSSetupObservation firstObservation = TPSInstrumentSetupViewModel.SetupApplication.SetupObservations.FirstOrDefault();

                if ( firstObservation != null && firstObservation.TargetSource != null )
                {
                    ExtendedPosition targetPosition = new ExtendedPosition( firstObservation.TargetSource, Context.DocumentContext.Perspective );
                    // The current station position, from the lazy that RefreshTechnicalPoint last
                    // built.
                    IPosition stationPosition = extendedPosition.Value.LocalGridPosition;

                    // The azimuth is taken from the station to the target of the first observation.
                    if ( targetPosition.LocalGridPosition != null &&
                         targetPosition.LocalGridPosition.HasXY() &&
                         stationPosition != null &&
                         stationPosition.HasXY() )
                    {
                        // When either position lacks XY, UserEnteredAzimuth keeps its previous
                        // value.
                        TPSInstrumentSetupViewModel.SetupApplication.UserEnteredAzimuth =
                            Numerics.ComputeAzimuth( stationPosition, targetPosition.LocalGridPosition );
                    }
                }
            }

            // The options are written back before the StationSetup is built or updated, so the
            // application and the calculation use the same flags.
            TPSInstrumentSetupViewModel.SetupApplication.SetupCalculationOptions = setupCalculationOptions;

            // The default settings apply unless the perspective is a ProjectPerspective, whose
            // current TPS settings then supply the thresholds.
            TPSSettings tpsSettings = TPSSettings.Default;

            ProjectPerspective project = Context.DocumentContext.Perspective as ProjectPerspective;

            if ( project != null )
            {
                tpsSettings = project.TPSSettings.Current;
            }

            if ( stationSetup == null )
            {
                // The thresholds and the angle error are passed only here. Later runs hand over
                // only the view model and the options, so settings read on those runs do not reach
                // the existing instance.
                stationSetup = new StationSetup( transformationSetProvider,
                                                 TPSInstrumentSetupViewModel,
                                                 tpsSettings.MaxStationDifferenceNorthing,
                                                 tpsSettings.MaxStationDifferenceHeight,
                                                 tpsSettings.ErrorPerAngleValue,
                                                 setupCalculationOptions );
            }
            else
            {
                // Take the coordinates of the original station when the current one has none.
                if ( ( tpsSetupMethod == TPSSetupMethod.DirectionMeasurementWithInitialOrientation ||
                       tpsSetupMethod == TPSSetupMethod.ScaleMeasurementWithInitialOrientation ) &&
                     !TPSInstrumentSetupViewModel.TechnicalPoint.HasXYZ() )
                {
                    // This copy happens only on runs after the first, since the first run takes
                    // the constructor branch. XY and Z are copied separately, so an initial point
                    // with only XY still fills the plane coordinates.
                    IPosition initialPosition = ( (ISetup) TPSInstrumentSetupViewModel.BoxedObject ).TechnicalPoint.Position;

                    if ( initialPosition.HasXY() )
                    {
                        TPSInstrumentSetupViewModel.TechnicalPoint.Position.X = initialPosition.X;
                        TPSInstrumentSetupViewModel.TechnicalPoint.Position.Y = initialPosition.Y;
                    }

                    if ( initialPosition.HasZ() )
                    {
                        TPSInstrumentSetupViewModel.TechnicalPoint.Position.Z = initialPosition.Z;
                    }
                }

                // Feeds the current view model and options into the reused StationSetup before it
                // calculates.
                stationSetup.Update( TPSInstrumentSetupViewModel, setupCalculationOptions );
            }

            // On failure, whichever coordinates the station point has are set to NaN, so the row
            // shows no stale position. canUpdate is cleared through its field and reaches the view
            // only through the Refresh at the end.
            if ( !stationSetup.TryCalculate() )
            {
                IPosition position = TPSInstrumentSetupViewModel.TechnicalPoint.Position;

                if ( position.HasXY() )
                {
                    position.X = double.NaN;
                    position.Y = double.NaN;
                }

                if ( position.HasZ() )
                {
                    position.Z = double.NaN;
                }

                canUpdate = false;
            }

            // Rebuilds the current position from the point that may have moved, then a fresh lazy
            // for the shift and rotation. The deltas are therefore computed against the initial
            // position on their next read.
            RefreshTechnicalPoint( TPSInstrumentSetupViewModel.TechnicalPoint );
            shiftAndRotateSetup = new FastLazy<ShiftAndRotateSetup>( ShiftAndRotateSetup );
            Refresh();
        }

        /// <summary>
        /// Called when [accept selected technical point].
        /// </summary>
        private void OnAcceptSelectTechnicalPoint(object sender)
        {
            if (SelectTechnicalPointFlyout.SelectedTechnicalPoint != null)
            {
                // The wrapped setup receives the boxed form that TryBoxAdditional returns, not the
                // selected object itself.
                TPSInstrumentSetupViewModel.TechnicalPoint =
                    TPSInstrumentSetupViewModel.TryBoxAdditional<ITechnicalPoint>( SelectTechnicalPointFlyout.SelectedTechnicalPoint );

                // A position without quality gets a new boxed Quality. A point without a position
                // is left as it is.
                if ( TPSInstrumentSetupViewModel.TechnicalPoint.Position != null &&
                     TPSInstrumentSetupViewModel.TechnicalPoint.Position.Quality == null )
                {
                    TPSInstrumentSetupViewModel.TechnicalPoint.Position.Quality =
                        TPSInstrumentSetupViewModel.TryBoxAdditional<IQuality> (new Quality ());
                }

                RefreshTechnicalPoint (TPSInstrumentSetupViewModel.TechnicalPoint);

                // Recalculates with the new station point. When nothing was selected, the method
                // only closes the flyout below.
                Calculate();
            }

            // Runs whether or not a point was accepted; the flyout is deactivated with close set
            // to true.
            IsFlyoutOpen = false;
            (SelectTechnicalPointFlyout as IDeactivate)?.Deactivate(true);
            // Republishes the row after the new point and the calculation.
            Refresh();
        }

        /// <summary>
        /// Runs when the cancel selection button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        private void OnCancelSelectTechnicalPoint(object sender)
        {
            (SelectTechnicalPointFlyout as IDeactivate)?.Deactivate(true);
            // Cancel closes the flyout without recalculating, and the technical point is left
            // untouched.
            IsFlyoutOpen = false;
        }

        private void OnTpsSetupObservationViewModelPropertyChanged ( object sender, PropertyChangedEventArgs e )
        {
            if ( !CanUpdateOnTargetSourceChanged )
            {
                return;
            }

            // Only TargetSource changes lead to a recalculation; every other property change is
            // ignored.
            if ( e.PropertyName != "TargetSource" )
            {
                return;
            }

            // Under MeasurementsWithoutOrientation the new target also becomes the scale source
            // point. This happens before Calculate reads the first observation to set the azimuth.
            // Other methods go straight to Calculate.
            if ( tpsSetupMethod == TPSSetupMethod.MeasurementsWithoutOrientation )
            {
                TPSSetupObservationViewModel tpsSetupObservationViewModel = sender as TPSSetupObservationViewModel;

                if ( tpsSetupObservationViewModel != null && tpsSetupObservationViewModel.TargetSource != null )
                {
                    TPSInstrumentSetupViewModel.UpdateScaleSourceTechnicalPoint( tpsSetupObservationViewModel.TargetSource );
                }
            }

            Calculate();
        }

        private void RefreshTechnicalPoint( ITechnicalPoint technicalPoint )
        {
            // A null point leaves ImageKey, ToolTip, extendedPosition and source as they were.
            if ( technicalPoint == null )
            {
                return;
            }

            EntityRepresentation entityRepresentation = technicalPoint.Representation( Context.DocumentContext.Perspective );

            this.ImageKey = entityRepresentation.ImageKey;
            this.ToolTip = entityRepresentation.ToolTip;
            // The lambda captures this technicalPoint, so the position is built from this point
            // even if the setup's point is replaced before the first read.
            this.extendedPosition =
                new FastLazy<ExtendedPosition>( () => new ExtendedPosition(technicalPoint, Context.DocumentContext.Perspective ) );
            // The Source column shows the translated point role of this point.
            this.source = technicalPoint.PointRole.GetLazyTranslation();
        }

        /// <summary>
        /// Restores every display field to the empty state. tpsSetupMethod, stationSetup, the
        /// wrapped view model, the commands and the flyout keep their values.
        /// </summary>
        private void Reset()
        {
            canUpdate = true;
            dateTime = DateTime.MinValue;
            shiftAndRotateSetup = null;
            extendedPosition = null;
            initialExtendedPosition = null;
            Station = string.Empty;
            this.ImageKey = string.Empty;
            this.ToolTip = string.Empty;
            // Method and Source return the empty lazy's value until SetTPSInstrumentSetup or
            // RefreshTechnicalPoint assigns a new one.
            source = FastLazy.Empty;
            method = FastLazy.Empty;
            DataSourceName = string.Empty;

            CanModifySourceTechnicalPoint = false;
            CanModifyTargetSourceTechnicalPoint = false;

            IsDeltaFirstOrdinateVisible = false;
            IsDeltaHeightVisible = false;
            IsDeltaAzimuthVisible = false;
            IsDeltaHorizontalDistanceVisible = false;
            IsDeltaSecondOrdinateVisible = false;
            IsDeltaSlopeDistanceVisible = false;
        }

        private void ResetTPSSetupObservation( ITPSSetupObservation tpsSetupObservation )
        {
            if ( tpsSetupObservation == null )
            {
                return;
            }

            // DeltaHeight is handled separately below.
            tpsSetupObservation.DeltaAzimuth = double.NaN;
            tpsSetupObservation.DeltaEasting = double.NaN;
            tpsSetupObservation.DeltaHorizontalDistance = double.NaN;
            tpsSetupObservation.DeltaNorthing = double.NaN;
            tpsSetupObservation.DeltaSlopeDistance = double.NaN;

            // This runs at the start of Calculate, so the flag comes from the options stored
            // before this run. DeltaHeight is kept only for ScaleMeasurementWithOrientation
            // without RetainDirection. DirectionMeasurementWithOrientation clears it, and so does
            // ScaleMeasurementWithOrientation with RetainDirection set.
            if ( tpsSetupMethod != TPSSetupMethod.ScaleMeasurementWithOrientation ||
                 TPSInstrumentSetupViewModel.SetupApplication.SetupCalculationOptions.HasFlag( SetupCalculationOptions.RetainDirection ) )
            {
                tpsSetupObservation.DeltaHeight = double.NaN;
            }
        }

        private void SetTPSInstrumentSetup(TPSInstrumentSetupViewModel newTPSInstrumentSetup)
        {
            // Resets first, so a null setup leaves a fully cleared row after the early return.
            Reset();

            TPSInstrumentSetupViewModel = newTPSInstrumentSetup;

            if ( TPSInstrumentSetupViewModel == null )
                return;

            if ( TPSInstrumentSetupViewModel.TechnicalPoint != null )
            {
                if ( TPSInstrumentSetupViewModel.TechnicalPoint.AbstractPoint != null )
                {
                    // Station stays empty when the point has no abstract point.
                    Station = TPSInstrumentSetupViewModel.TechnicalPoint.AbstractPoint.PointId;
                }

                RefreshTechnicalPoint (TPSInstrumentSetupViewModel.TechnicalPoint);
            }

            // The method column shows the orientation azimuth source when it is Computed or
            // Station, and the setup method otherwise. For example, a setup with a Computed source
            // shows that translation even if its method is ScaleMeasurementWithOrientation.
            method = TPSInstrumentSetupViewModel.OrientationAzimuthSource == OrientationAzimuthSource.Computed ||
                     TPSInstrumentSetupViewModel.OrientationAzimuthSource == OrientationAzimuthSource.Station
                         ? TPSInstrumentSetupViewModel.OrientationAzimuthSource.GetLazyTranslation()
                         : ( TPSInstrumentSetupViewModel.SetupApplication?.SetupMethod ?? default( TPSSetupMethod ) ).GetLazyTranslation();

            // A missing application falls back to the default enum value here as well.
            tpsSetupMethod = TPSInstrumentSetupViewModel.SetupApplication?.SetupMethod ?? default( TPSSetupMethod );

            // Each listed method switches on its own set of editable points and delta cells. Any
            // other method, GpsMeasurement included, keeps the false values that Reset set.
            if ( TPSInstrumentSetupViewModel.SetupApplication != null )
            {
                switch ( TPSInstrumentSetupViewModel.SetupApplication.SetupMethod )
                {
                    case TPSSetupMethod.DirectionMeasurementWithOrientation:
                        CanModifySourceTechnicalPoint = true;
                        CanModifyTargetSourceTechnicalPoint = true;
                        IsDeltaHeightVisible = true;
                        IsDeltaSlopeDistanceVisible = true;
                        IsDeltaHorizontalDistanceVisible = true;
                        break;

                    case TPSSetupMethod.DirectionMeasurementWithInitialOrientation:
                        CanModifyTargetSourceTechnicalPoint = true;
                        IsDeltaHeightVisible = true;
                        IsDeltaSlopeDistanceVisible = true;
                        IsDeltaHorizontalDistanceVisible = true;
                        IsDeltaFirstOrdinateVisible = true;
                        IsDeltaSecondOrdinateVisible = true;
                        IsDeltaAzimuthVisible = true;
                        break;

                    case TPSSetupMethod.ScaleMeasurementWithInitialOrientation:
                        CanModifyTargetSourceTechnicalPoint = true;
                        IsDeltaHeightVisible = true;
                        IsDeltaSlopeDistanceVisible = true;
                        IsDeltaHorizontalDistanceVisible = true;
                        IsDeltaFirstOrdinateVisible = true;
                        IsDeltaSecondOrdinateVisible = true;
                        IsDeltaAzimuthVisible = true;
                        break;

                    case TPSSetupMethod.ScaleMeasurementWithOrientation:
                        CanModifySourceTechnicalPoint = true;
                        CanModifyTargetSourceTechnicalPoint = true;
                        IsDeltaHeightVisible = true;
                        IsDeltaSlopeDistanceVisible = true;
                        IsDeltaHorizontalDistanceVisible = true;
                        IsDeltaAzimuthVisible = true;
                        break;

                    case TPSSetupMethod.MeasurementsWithoutOrientation:
                        CanModifySourceTechnicalPoint = true;
                        CanModifyTargetSourceTechnicalPoint = true;
                        break;
                }
            }

            dateTime = TPSInstrumentSetupViewModel.DateTime;
            // DataSourceName is null when the setup has no data source.
            DataSourceName = TPSInstrumentSetupViewModel.DataSource?.Name;

            // The reference position is built only when the boxed setup has a technical point.
            // Otherwise initialExtendedPosition stays null and ShiftAndRotateSetup returns null.
            if ( ( (ISetup) TPSInstrumentSetupViewModel.BoxedObject ).TechnicalPoint != null )
            {
                initialExtendedPosition = new FastLazy<ExtendedPosition>( ComputedExtendedPosition );
            }
        }

        /// <summary>
        /// Returns the ShiftAndRotateSetup of the InstrumentSetupViewModel.
        /// </summary>
        /// <returns></returns>
        private ShiftAndRotateSetup ShiftAndRotateSetup()
        {
            // Supplies the value of the shiftAndRotateSetup lazy. A null result makes every delta
            // getter return NaN.
            ShiftAndRotateSetup result = new ShiftAndRotateSetup();
            // initialExtendedPosition is only assigned when the boxed setup has a technical point;
            // without it there is no initial position and no shift.
            ExtendedPosition initialLocalPosition = initialExtendedPosition?.Value;

            if ( initialLocalPosition == null || initialLocalPosition.LocalGridPosition == null )
            {
                return null;
            }

            // The current position, from the lazy that RefreshTechnicalPoint rebuilt during
            // Calculate.
            ExtendedPosition computedLocalPosition = extendedPosition.Value;

            if ( computedLocalPosition == null || computedLocalPosition.LocalGridPosition == null )
            {
                return null;
            }

            IPosition initial = initialLocalPosition.LocalGridPosition;
            IPosition computed = computedLocalPosition.LocalGridPosition;

            PositionDifference positionDifference;

            // The shift runs from the initial local grid position to the computed one. When
            // ComputePositionDifference reports failure, no partial result is returned.
            if ( !Numerics.ComputePositionDifference( initial,
                                                       computed,
                                                       out positionDifference ) )
            {
                return null;
            }

            result.Shift = positionDifference;
            // The rotation is the signed relative difference between the boxed setup's orientation
            // azimuth and the wrapped view model's current one; DeltaOrientation reads it.
            result.Rotation = Math.Units.Angle.RelativeDifferenceWithSign(
                ( (ITPSInstrumentSetup) TPSInstrumentSetupViewModel.BoxedObject ).OrientationAzimuth, TPSInstrumentSetupViewModel.OrientationAzimuth);

            return result;
        }

        /// <summary>
        /// Builds the position of the boxed setup's technical point in the current perspective. It
        /// serves as the source of initialExtendedPosition, the reference for the shift.
        /// </summary>
        private ExtendedPosition ComputedExtendedPosition()
        {
            return new ExtendedPosition ( ( (ITPSInstrumentSetup) TPSInstrumentSetupViewModel.BoxedObject ).TechnicalPoint, Context.DocumentContext.Perspective );
        }
        #endregion
    }
} 
