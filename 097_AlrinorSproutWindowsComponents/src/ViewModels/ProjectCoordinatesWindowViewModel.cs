/*
 * Drives a docked pane that offers three ways to set up project coordinates: values the user types
 * in, a single base point picked in a flyout, or the current object selection. For the chosen way
 * it works out average combined, projection and elevation scale factors and northing/easting
 * shifts, then writes them to the project settings. Project activation attaches the view model to
 * a document context, subscribes to selection and settings changes, and prepares a lazily built
 * two-step transformation from the perspective's master transformation set; deactivation detaches
 * all of this. Property setters route through Recalculate, which branches on the active method,
 * and every scale computation ends in TryDetermineQuickGround. Apply validates and then persists;
 * Cancel discards the inputs and returns to the first method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using DockPosition = Alrinor.Sprout.ComponentModel.DockPosition;
using IScreen = Caliburn.Micro.IScreen;
using ModelChangeEventArgs = Alrinor.Sprout.Interactivity.ModelChangedEventArgs;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Viewmodel for the project coordinates window.
    /// </summary>
    public sealed class ProjectCoordinatesWindowViewModel 
        : ValidatingScreen
        , IDockableProvider
        , IWeakEventListener<ProjectDeactivatedEventArgs>
        , IWeakEventListener<ProjectPostActivatedEventArgs>
        , IWeakEventListener<ISettingsChangedEventArgs<CoordinateSystemSettings>>
        , IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
        , IHandle<ModelChangeEventArgs>
        , IValidationRuleProvider
        , IWeakEventListener
    {
        #region Private Fields

        /// <summary>
        /// Used by the UnitSettings property when no document context is attached or the context
        /// yields no current unit settings.
        /// </summary>
        private readonly IUnitSettings defaultUnitSettings; 
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Gives access to the active project's ProjectSettings; Apply obtains a writable copy
        /// through it and pushes the edited copy back with Update.
        /// </summary>
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
        /// <summary>
        /// The selected entry of Method; its Value is cast to ProjectCoordinatesMethod wherever the
        /// code branches on the method.
        /// </summary>
        private EnumValue activeMethod;
        /// <summary>
        /// The three averages hold double.NaN to mean "not determined"; ResetInputs puts them back
        /// to NaN, and validation rejects a NaN combined factor.
        /// </summary>
        private double averageCombinedFactor;
        private double averageElevationScaleFactor;
        private double averageProjectionScaleFactor;
        /// <summary>
        /// Read from the perspective's ordinate provider; it decides which of northingShift and
        /// eastingShift the First/Second shift properties expose.
        /// </summary>
        private CoordinateOrder coordinateOrder;
        private IDocumentContext documentContext;
        /// <summary>
        /// Shifts typed by the user; falseEasting and falseNorthing hold the shifts that Apply
        /// writes, copied from these in Selection mode or computed from the base point.
        /// </summary>
        private double eastingShift;
        private double falseEasting;
        private double falseNorthing;
        /// <summary>
        /// Passed to the quick-ground determination only from the base-point flyout path, never
        /// from the selection path.
        /// </summary>
        private bool holdBasePointCoordinates;
        private bool isFlyoutOpen;
        /// <summary>
        /// Mirrors the visibility of this pane; while false, selection changes trigger no
        /// background scale determination.
        /// </summary>
        private bool isOpened;
        private double northingShift;
        /// <summary>
        /// Passed into the scale determination parameters; Grid makes the user's combined factor
        /// act as the input scale, while CombinedScaleFactor lets the determination compute it.
        /// </summary>
        private ScaleDeterminationKind scaleDeterminationKind;
        private string selectedPoint;
        private int selectedPointCount;
        /// <summary>
        /// Null until a project that can compute position scale factors is activated; the Lazy
        /// defers building the Twostep until TryDetermineQuickGround first reads Value.
        /// </summary>
        private Lazy<ITwostep> transformationParameters;

        private readonly DelegateCommand flyoutAcceptedCommand;
        private readonly DelegateCommand flyoutCancelledCommand;
        private bool isMethodBasePoint;
        private bool isMethodSelection;
        private bool isMethodUserEntered;
        private readonly EnumViewModel method;
        private readonly SelectTechnicalPointFlyoutViewModel selectPointFlyout;

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether method to determine project coordinates settings is selected.
        /// </summary>
        public EnumValue ActiveMethod
        {
            // Setting a new method changes the flags, resets the scale kind and every input, and
            // then refreshes all bindings.
            get => this.activeMethod;
            set
            {
                if (!Equals(this.activeMethod, value))
                {
                    this.activeMethod = value;
                    // Unboxes the selected enum entry; the three flags below are mutually
                    // exclusive because each compares against a different member.
                    var method = (ProjectCoordinatesMethod)value.Value;
                    this.IsMethodUserEntered = method == ProjectCoordinatesMethod.UserEntered;
                    this.IsMethodBasePoint = method == ProjectCoordinatesMethod.BasePoint;
                    this.IsMethodSelection = method == ProjectCoordinatesMethod.Selection;
                    // A method switch always starts from letting the determination compute the
                    // combined factor; only a user edit in base-point mode switches it to Grid.
                    this.scaleDeterminationKind = ScaleDeterminationKind.CombinedScaleFactor;

                    ((IValidationAggregator)this).ValidationContext.DisableValidation();
                    // Validation is switched off before the inputs are cleared to NaN, so the
                    // empty combined factor is not reported as an error until Apply turns
                    // validation back on.
                    this.ResetInputs();

                    if (this.IsMethodSelection)
                    {
                        // In Selection mode the averages come straight from whatever is currently
                        // selected; the call returns at once and does its work on a background
                        // task.
                        this.DetermineQuickGroundBySelection(this.documentContext.SelectionManager.SelectedObjectReferences);
                    }

                    // Refresh raises change notification for every property, which is also why the
                    // IsMethod* setters do not notify themselves.
                    this.Refresh();
                }
            }
        }


        /// <summary>
        /// Gets or sets average combined factor.
        /// </summary>
        public double AverageCombinedFactor
        {
            get => this.averageCombinedFactor;
            set
            {
                // Compares with a tolerance, so tiny floating-point differences from the view do
                // not start a recalculation.
                if (!MathPrecision.AlmostEqual(this.averageCombinedFactor, value))
                {
                    this.averageCombinedFactor = value;
                    this.NotifyOfPropertyChange(nameof(this.AverageCombinedFactor));

                    // In base-point mode a typed combined factor becomes the given grid scale: the
                    // derived projection and elevation factors are cleared to NaN and recomputed
                    // from the flyout point via Recalculate.
                    if (this.IsMethodBasePoint)
                    {
                        this.scaleDeterminationKind = ScaleDeterminationKind.Grid;
                        this.AverageProjectionScaleFactor = double.NaN;
                        this.AverageElevationScaleFactor = double.NaN;
                        this.Recalculate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets average elevation scale factor.
        /// </summary>
        public double AverageElevationScaleFactor
        {
            get => this.averageElevationScaleFactor;
            set
            {
                if (MathPrecision.AlmostEqual(this.averageElevationScaleFactor, value))
                {
                    return;
                }

                this.averageElevationScaleFactor = value;
                this.NotifyOfPropertyChange(nameof(this.AverageElevationScaleFactor));
            }
        }

        /// <summary>
        /// Gets or sets average projection scale factor.
        /// </summary>
        public double AverageProjectionScaleFactor
        {
            get => this.averageProjectionScaleFactor;
            set
            {
                if (MathPrecision.AlmostEqual(this.averageProjectionScaleFactor, value))
                {
                    return;
                }

                this.averageProjectionScaleFactor = value;
                this.NotifyOfPropertyChange(nameof(this.AverageProjectionScaleFactor));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the average combined factor element can be modified.
        /// </summary>
        public bool CanModifyAverageCombinedFactor => this.IsMethodUserEntered || this.IsMethodBasePoint;

        /// <summary>
        /// Gets first shift header.
        /// </summary>
        public string FirstShiftHeader =>
            this.coordinateOrder == CoordinateOrder.NorthingEasting
                ? Properties.Resources.ProjectCoordiantesWindow_PropertyItem_NorthingShift
                : Properties.Resources.ProjectCoordiantesWindow_PropertyItem_EastingShift;

        /// <summary>
        /// Gets or sets first shift value.
        /// </summary>
        public double FirstShiftValue
        {
            // Example: with NorthingEasting, FirstShiftValue reads and writes northingShift and
            // SecondShiftValue reads and writes eastingShift; the other order swaps them.
            get => this.coordinateOrder == CoordinateOrder.NorthingEasting ? this.northingShift : this.eastingShift;
            set
            {
                // Picks the backing shift by coordinate order and returns early when the value is
                // equal within tolerance, so recalculation and notification happen only on a real
                // change.
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    if (!MathPrecision.AlmostEqual(this.northingShift, value))
                    {
                        this.northingShift = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    if (!MathPrecision.AlmostEqual(this.eastingShift, value))
                    {
                        this.eastingShift = value;
                    }
                    else
                    {
                        return;
                    }
                }

                // Recalculate runs before notification so that false shifts or base-point results
                // already reflect the new shift when the view refreshes.
                this.Recalculate();

                // With no argument, Caliburn's NotifyOfPropertyChange takes the caller's member
                // name, so this notifies FirstShiftValue.
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets flyout accepted command.
        /// </summary>
        public DelegateCommand FlyoutAcceptedCommand => this.flyoutAcceptedCommand;

        /// <summary>
        /// Gets flyout cancelled command.
        /// </summary>
        public DelegateCommand FlyoutCancelledCommand => this.flyoutCancelledCommand;

        /// <summary>
        /// Gets or sets value whether the point coordinates of the selected base point should be unchanged.
        /// </summary>
        public bool HoldBasePointCoordinates
        {
            get => this.holdBasePointCoordinates;
            set
            {
                if (this.holdBasePointCoordinates == value)
                {
                    return;
                }

                this.holdBasePointCoordinates = value;

                // The hold flag changes how a base-point determination treats the point's own
                // coordinates, so the results are recomputed.
                this.Recalculate();
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether select technical point flyout is open.
        /// </summary>
        public bool IsFlyoutOpen
        {
            get => this.isFlyoutOpen;
            set
            {
                if (this.isFlyoutOpen == value)
                {
                    return;
                }

                this.isFlyoutOpen = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets a value indicating whether method to determine project coordinates settings is selected.
        /// </summary>
        public bool IsMethodBasePoint
        {
            get => this.isMethodBasePoint;
            private set
            {
                // The three method flags are set only from ActiveMethod and Cancel, both of which
                // call Refresh afterwards, so these setters raise no notification of their own.
                this.isMethodBasePoint = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether method to determine project coordinates settings is selected.
        /// </summary>
        public bool IsMethodSelection
        {
            get => this.isMethodSelection;
            private set
            {
                this.isMethodSelection = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether method to determine project coordinates settings is selected.
        /// </summary>
        public bool IsMethodUserEntered
        {
            get => this.isMethodUserEntered;
            private set
            {
                this.isMethodUserEntered = value;
            }
        }

        /// <summary>
        /// Gets method selection.
        /// </summary>
        public EnumViewModel Method => this.method;

        /// <summary>
        /// Gets second shift header.
        /// </summary>
        public string SecondShiftHeader =>
            this.coordinateOrder == CoordinateOrder.NorthingEasting
                ? Properties.Resources.ProjectCoordiantesWindow_PropertyItem_EastingShift
                : Properties.Resources.ProjectCoordiantesWindow_PropertyItem_NorthingShift;

        /// <summary>
        /// Gets or sets second shift value.
        /// </summary>
        public double SecondShiftValue
        {
            get => this.coordinateOrder == CoordinateOrder.NorthingEasting ? this.eastingShift : this.northingShift;
            set
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    if (!MathPrecision.AlmostEqual(this.eastingShift, value))
                    {
                        this.eastingShift = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    if (!MathPrecision.AlmostEqual(this.northingShift, value))
                    {
                        this.northingShift = value;
                    }
                    else
                    {
                        return;
                    }
                }

                this.Recalculate();
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets selected point.
        /// </summary>
        public string SelectedPoint
        {
            get => this.selectedPoint;
            private set
            {
                if (Equals(this.selectedPoint, value))
                {
                    return;
                }

                this.selectedPoint = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets selected point count.
        /// </summary>
        public int SelectedPointCount
        {
            get => this.selectedPointCount;
            set
            {
                if (this.selectedPointCount == value)
                {
                    return;
                }

                this.selectedPointCount = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets point selection flyout.
        /// </summary>
        public SelectTechnicalPointFlyoutViewModel SelectPointFlyout => this.selectPointFlyout;

        /// <summary>
        /// Gets unit settings.
        /// </summary>
        public IUnitSettings UnitSettings =>
            (this.documentContext as IDocumentContext)?.UnitSettings?.Current ?? this.defaultUnitSettings;

        /// <summary>
        /// Newly shown instances of this pane dock at the bottom.
        /// </summary>
        DockPosition IDockableProvider.InitialPosition => DockPosition.Bottom;

        /// <summary>
        /// Applies changed settings.
        /// </summary>
        public void Apply()
        {
            // Turning validation on here is what first reports errors that were suppressed while
            // the inputs were being reset.
            var validationContext = ((IValidationAggregator)this).ValidationContext;
            validationContext.EnableValidation();
            // Any validation error, such as a NaN or near-zero combined factor, stops the method
            // before settings are touched.
            if (validationContext.HasAnyErrors)
            {
                return;
            }

            var settings = this.projectSettingsMediator.Settings.GetWritableSettings();
            settings.CoordinateSystemSettings.AverageCombinedFactor = this.averageCombinedFactor;

            // For user-entered values only the combined factor is meaningful, so the separate
            // projection and elevation factors are stored as NaN.
            if (this.IsMethodUserEntered)
            {
                settings.CoordinateSystemSettings.ProjectionScaleFactor = double.NaN;
                settings.CoordinateSystemSettings.ElevationScaleFactor = double.NaN;
            }
            else
            {
                settings.CoordinateSystemSettings.ProjectionScaleFactor = this.averageProjectionScaleFactor;
                settings.CoordinateSystemSettings.ElevationScaleFactor = this.averageElevationScaleFactor;
            }

            settings.CoordinateSystemSettings.ProjectCoordinatesMethod = (ProjectCoordinatesMethod)this.activeMethod.Value;
            // The false easting/northing are written, not the raw shift inputs; in Selection mode
            // Recalculate copies the shifts into them, and in base-point mode they come from the
            // determined position transformation.
            settings.CoordinateSystemSettings.ProjectCoordinatesEastingShift = this.falseEasting;
            settings.CoordinateSystemSettings.ProjectCoordinatesNorthingShift = this.falseNorthing;

            // The edited copy takes effect only once it is passed to Update; changes to the
            // writable copy before this are local.
            this.projectSettingsMediator.Settings.Update(settings);
        }

        /// <summary>
        /// Cancels changes to the settings.
        /// </summary>
        public void Cancel()
        {
            ((IValidationAggregator)this).ValidationContext.DisableValidation();
            this.ResetInputs();

            // Assigns the field directly rather than through ActiveMethod, so no selection-based
            // determination starts, and scaleDeterminationKind keeps its current value.
            this.activeMethod = this.Method.Values.First();
            var method = (ProjectCoordinatesMethod)this.activeMethod.Value;
            this.IsMethodUserEntered = method == ProjectCoordinatesMethod.UserEntered;
            this.IsMethodBasePoint = method == ProjectCoordinatesMethod.BasePoint;
            this.IsMethodSelection = method == ProjectCoordinatesMethod.Selection;

            // Refresh is needed because the field writes above bypass every property setter and
            // raise no notifications.
            this.Refresh();
        }

        /// <summary>
        /// Open the point selection flyout.
        /// </summary>
        public void OpenSelectPointFlyout()
        {
            // The flyout is shown first and then activated through Caliburn's IActivate; it is
            // deactivated again in both the accept and the cancel handler.
            this.IsFlyoutOpen = true;
            ((IActivate)this.SelectPointFlyout).Activate();
        }

        /// <summary>
        /// Determines whether a quick ground with a base point is valid.
        /// </summary>
        /// <param name="perspective">The perspective that contains the base point.</param>
        /// <returns>
        /// Returns true if a quick ground with a base point is valid.
        /// </returns>
        internal static bool CanCalculatePositionScaleFactor(IPerspective perspective)
        {
            // Any null link in the chain makes the nullable comparison false, so a missing
            // perspective, provider or evaluator all mean "cannot calculate".
            return perspective?.TransformationSetProvider?.GetProjectionEvaluator()?.CanCalculatePositionScaleFactor == true;
        }

        /// <summary>
        /// Create scale determination parameters.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="scaleDeterminationKind">The scale determination kind.</param>
        /// <param name="scale">The scale.</param>
        /// <returns>Returns the scale determination parameters.</returns>
        private static ScaleDeterminationParam CreateScaleDeterminationParameters(
            object technicalPoint,
            ScaleDeterminationKind scaleDeterminationKind,
            double scale)
        {
            // With no point there is nothing to determine; TryDetermineQuickGround already returns
            // before this happens for a null point.
            if (technicalPoint == null)
            {
                return null;
            }

            var param = new ScaleDeterminationParam();
            param.Kind = scaleDeterminationKind;
            param.Point = (ITechnicalPoint)technicalPoint;
            // Only a Grid determination takes the given scale; other kinds start at 1.0. Example:
            // Grid with scale 0.9996 gives Scale 0.9996, CombinedScaleFactor with the same input
            // gives Scale 1.0.
            param.Scale = scaleDeterminationKind == ScaleDeterminationKind.Grid ? scale : 1.0d;
            return param;
        }

        /// <summary>
        /// Determine quick ground by select technical points of a collection of object references.
        /// </summary>
        /// <param name="references">The object references.</param>
        private void DetermineQuickGroundBySelection(IEnumerable<IObjectReference> references)
        {
            // Gives up and shows zero selected points unless projection scale factors can be
            // calculated, the pane is visible and Selection is the active method.
            if (!CanCalculatePositionScaleFactor(this.documentContext?.Perspective) || !this.isOpened || !this.IsMethodSelection)
            {
                this.SelectedPointCount = 0;
                return;
            }

            // A second check of the projection evaluator directly, separate from the chained test
            // above.
            if (this.documentContext.Perspective.TransformationSetProvider.GetProjectionEvaluator() == null)
            {
                this.SelectedPointCount = 0;
                return;
            }

            // Start a task which enumerates the touching technical points.
            // If successfull, determines the (average) grid, height and combined scale factors.
            // During the task, a busy screen is displayed.
            Task.Factory.StartNew(() =>
            {
                // The busy ticket is held for the whole body and released by the using block, so
                // the busy display closes even if the enumeration throws.
                using (var ticket = BusyManager.Instance.GetTicket(typeof(ProjectCoordinatesWindowViewModel), Properties.Resources.ProjectCoordinatesWindow_BusyMessage_DetermineQuickGroundBySelection))
                {
                    // Keeps only references that resolve to technical points with full XYZ
                    // positions and a local ellipsoidal position in the current perspective; all
                    // others are dropped before any scale work.
                    var touchingTechnicalPoints = references.Select(r => r.TryGetObject<ITechnicalPoint>(this.documentContext.Resolver))
                                                            .Where(tp => tp != null && tp.Position?.HasXYZ() == true && new ExtendedPosition(tp, this.documentContext.Perspective).LocalEllipsoidalPosition != null).ToList();

                    var gridScaleSum = 0.0d;
                    var heightScaleSum = 0.0d;
                    var combinedScaleSum = 0.0d;
                    int count = 0;

                    foreach (var technicalPoint in touchingTechnicalPoints)
                    {
                        // Passes false for the hold-coordinates option, so the user's hold setting
                        // never affects selection averages.
                        if (this.TryDetermineQuickGround(technicalPoint, false, out var gridScale, out var heightScale, out var combinedScale, out var shiftX, out var shiftY))
                        {
                            // Points whose grid or height scale comes back NaN are skipped, so
                            // they count toward SelectedPointCount but not toward the averages.
                            if (double.IsNaN(gridScale) == true)
                            {
                                continue;
                            }

                            if (double.IsNaN(heightScale) == true)
                            {
                                continue;
                            }
                            
                            combinedScaleSum += combinedScale;
                            gridScaleSum += gridScale;
                            heightScaleSum += heightScale;
                            count++;
                        }
                    }

                    // Reports every qualifying point, including any that were skipped for NaN
                    // scales, whereas count includes only points that contributed.
                    this.SelectedPointCount = touchingTechnicalPoints.Count;
                    // Arithmetic means over contributing points; for example combined factors
                    // 1.0002 and 0.9998 average to 1.0000. When nothing contributes, count is 0
                    // and 0.0/0 gives NaN, which reads as "not set".
                    this.averageCombinedFactor = combinedScaleSum / count;
                    this.averageProjectionScaleFactor = gridScaleSum / count;
                    this.averageElevationScaleFactor = heightScaleSum / count;
                    // The averages are written to fields directly, so this Refresh is what makes
                    // the new values visible to bindings.
                    this.Refresh();
                }
            }).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Determine quick ground by the technical point selected in the point selection flyout.
        /// </summary>
        private void DetermineQuickGroundBySelectPointFlyout()
        {
            // Without a picked point or a live perspective, the inputs are cleared instead of
            // keeping values from an earlier point.
            if (this.selectPointFlyout?.SelectedTechnicalPoint == null || this.documentContext?.Perspective == null || this.documentContext.Perspective.IsDisposed)
            {
                this.ResetInputs();
                return;
            }

            // A point with no local ellipsoidal position leaves the current values untouched
            // instead of clearing them.
            if (new ExtendedPosition(this.selectPointFlyout.SelectedTechnicalPoint, this.documentContext.Perspective).LocalEllipsoidalPosition == null)
            {
                return;
            }

            // Passes true so that the user's HoldBasePointCoordinates choice is taken into account
            // for this single base point.
            if (!this.TryDetermineQuickGround(this.selectPointFlyout.SelectedTechnicalPoint, true, out var gridScale, out var heightScale, out var combinedScale, out var shiftX, out var shiftY))
            {
                return;
            }

            this.averageElevationScaleFactor = heightScale;
            this.averageProjectionScaleFactor = gridScale;
            this.averageCombinedFactor = combinedScale;
            // The determination's X shift is northing and Y is easting, matching the (northing,
            // easting) vector passed in, so shiftY goes to false easting and shiftX to false
            // northing.
            this.falseEasting = shiftY;
            this.falseNorthing = shiftX;

            this.Refresh();
        }

        /// <summary>
        /// Gets a value that contains the current datum transformation parameters.
        /// </summary>
        private ITwostep GetTransformationParameters()
        {
            // Returns null when there is no usable perspective, ellipsoid or projection;
            // TryDetermineQuickGround then returns false.
            var perspective = this.documentContext?.Perspective;
            if (perspective == null || perspective.IsDisposed)
            {
                return null;
            }

            ITransformationSet transformationSet = perspective.TransformationSetProvider?.Master;
            if (transformationSet?.Ellipsoid == null || transformationSet.Projection == null)
            {
                return null;
            }

            IHelmert3D datumTransformation = transformationSet.DatumTransformation?.TransformationParam as IHelmert3D;
            // Without a Helmert datum transformation on the master set, an identity Bursa-Wolf
            // transformation is used: no shift, no rotation, scale 1.
            if (datumTransformation == null)
            {
                datumTransformation = new Helmert3D
                {
                    ModelKind = TransformationModelKind.BursaWolf,
                    HeightKind = HeightKind.NormalHeight,
                    Rotation = Vector3D.Zero,
                    RotationOrigin = Vector3D.Zero,
                    Shift = Vector3D.Zero,
                    Scale = 1
                };
            }

            // Pairs the project's datum, ellipsoid and projection with an identity height model
            // (A, B and C all zero) and an identity 2D Helmert, so only the determination fills in
            // the position part that TryDetermineQuickGround later reads shifts from.
            return new Twostep()
            {
                HeightKind = datumTransformation.HeightKind,
                HeightTransformation = new Approx1D()
                {
                    HeightKind = datumTransformation.HeightKind,
                    A = 0,
                    B = 0,
                    C = 0,
                    Barycentre = Vector2D.Zero
                },
                PositionTransformation = new Helmert2D()
                {
                    ModelKind = TransformationModelKind.BursaWolf,
                    Rotation = 0,
                    RotationOrigin = Vector2D.Zero,
                    Scale = 1,
                    Shift = Vector2D.Zero
                },
                DatumTransformation = datumTransformation,
                Ellipsoid = transformationSet.Ellipsoid,
                Projection = transformationSet.Projection.ProjectionParam
            };
        }

        /// <summary>
        /// Handles acceptance of the point flyout: shows the label of the picked point, recomputes
        /// from it, and closes the flyout.
        /// </summary>
        private void OnFlyoutAccepted(object o)
        {
            if (this.SelectPointFlyout.SelectedTechnicalPoint == null || this.documentContext == null)
            {
                // With no picked point or no context, the label is set to the same placeholder
                // text ResetInputs uses.
                this.SelectedPoint = (string)Alrinor.Sprout.Windows.Controls.UnitAwareControls.UnitAwareBaseControl.NaNText;
            }
            else
            {
                this.SelectedPoint = (string)this.documentContext.Perspective.RepresentationProvider.GetRepresentation(this.SelectPointFlyout.SelectedTechnicalPoint).Label;

                // A newly picked point starts with the combined factor computed by the
                // determination, replacing any Grid mode left from an earlier user edit.
                this.scaleDeterminationKind = ScaleDeterminationKind.CombinedScaleFactor;
                this.DetermineQuickGroundBySelectPointFlyout();
            }

            this.IsFlyoutOpen = false;

            ((IDeactivate)this.SelectPointFlyout).Deactivate(true);
        }

        /// <summary>
        /// Closes the flyout without changing the selected point or any computed value.
        /// </summary>
        private void OnFlyoutCancelled(object o)
        {
            this.IsFlyoutOpen = false;

            ((IDeactivate)this.SelectPointFlyout).Deactivate(true);
        }

        /// <summary>
        /// Reacts only to this pane's key; showing the pane in Selection mode recomputes from the
        /// current selection, because selection changes were ignored while it was hidden.
        /// </summary>
        private void OnPaneStateChanged(object sender, Alrinor.Sprout.ComponentModel.Contracts.PaneStateChangedEventArgs e)
        {
            if (e.PaneKey != DockPaneKeys.ProjectCoordinatesPaneKey)
            {
                return;
            }

            this.isOpened = e.IsVisible;

            if (this.documentContext != null && this.isOpened)
            {
                if (this.IsMethodSelection)
                {
                    this.DetermineQuickGroundBySelection(this.documentContext.SelectionManager.SelectedObjectReferences);
                }
            }
        }

        /// <summary>
        /// Each project selection change starts a new selection-based determination; the guards
        /// inside it drop the request when the pane is hidden or another method is active.
        /// </summary>
        private void OnProjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.DetermineQuickGroundBySelection(e.SelectedEntityReferences);
        }

        /// <summary>
        /// Recalculates the remaining values.
        /// </summary>
        private void Recalculate()
        {
            // UserEntered needs nothing, BasePoint recomputes only when a point has been picked,
            // and Selection copies the typed shifts into the values Apply persists.
            var method = (ProjectCoordinatesMethod)this.activeMethod.Value;
            switch (method)
            {
                case ProjectCoordinatesMethod.UserEntered:
                    break;
                case ProjectCoordinatesMethod.BasePoint:
                    if (this.SelectPointFlyout?.SelectedTechnicalPoint != null)
                    {
                        this.DetermineQuickGroundBySelectPointFlyout();
                    }
                    break;
                case ProjectCoordinatesMethod.Selection:
                    this.falseNorthing = this.northingShift;
                    this.falseEasting = this.eastingShift;
                    break;
            }
        }

        /// <summary>
        /// Resets the user inputs.
        /// </summary>
        private void ResetInputs()
        {
            // Writes fields directly, without notifications; every caller follows this with
            // Refresh or a determination that refreshes.
            this.selectedPoint = (string)Alrinor.Sprout.Windows.Controls.UnitAwareControls.UnitAwareBaseControl.NaNText;
            this.northingShift = 0;
            this.eastingShift = 0;
            // The chained assignment sets all three averages to NaN, the "not determined" state
            // that validation reports as not set.
            this.averageProjectionScaleFactor = this.averageCombinedFactor = this.averageElevationScaleFactor = double.NaN;
            this.falseEasting = 0;
            this.falseNorthing = 0;
            this.averageElevationScaleFactor = double.NaN;
        }

        /// <summary>
        /// This method tries to determine the quick ground using a base point
        /// and/or the current transformation set.
        /// </summary>
        /// <param name="technicalPoint">
        /// When set, the performed calculation is based on the given base point.
        /// </param>
        /// <param name="isholdBasePointCoordinatesApplicable">Indicates whether <see cref="holdBasePointCoordinates"/> can be applied.</param>
        /// <param name="gridScale">
        /// The grid scale factor.
        /// </param>
        /// <param name="heightScale">
        /// The height scale factor.
        /// </param>
        /// <param name="combinedScale">
        /// The combined scale factor.
        /// </param>
        /// <param name="shiftX">
        /// X shift of the determined position transformation.
        /// </param>
        /// <param name="shiftY">
        /// Y shift of the determined position transformation.
        /// </param>
        /// <returns>
        /// Returns true if the scale could be calculated; otherwise false.
        /// </returns>
        private bool TryDetermineQuickGround(
            ITechnicalPoint technicalPoint,
            bool isholdBasePointCoordinatesApplicable,
            out double gridScale,
            out double heightScale,
            out double combinedScale,
            out double shiftX,
            out double shiftY)
        {
            // The out values start as NaN scales and zero shifts, which is what callers see
            // whenever the method returns false.
            gridScale = double.NaN;
            heightScale = double.NaN;
            combinedScale = double.NaN;
            shiftX = 0;
            shiftY = 0;

            if (technicalPoint == null)
            {
                return false;
            }

            // Reading Value here builds the Twostep on first use; a null result means the
            // perspective lacks an ellipsoid or projection.
            if (this.transformationParameters?.Value == null)
            {
                return false;
            }

            // The inverse of the combined factor is used only in Grid mode. Example: average
            // 1.0004 gives about 0.9996; a NaN average gives NaN, but then
            // CreateScaleDeterminationParameters uses 1.0 unless the kind is Grid.
            var param = CreateScaleDeterminationParameters(technicalPoint, this.scaleDeterminationKind, 1.0 / this.averageCombinedFactor);

            // Try to quickly calculate the parameters.
            var data = new TransformationDetermination();

            // The shift vector is built as (northing, easting); the hold flag applies only when
            // the caller allows it and the user has set it, and the geoid model is null when the
            // master set lacks one.
            if (!data.TryDetermineQuickGround(param, isholdBasePointCoordinatesApplicable == true && this.holdBasePointCoordinates, new Vector2D(this.northingShift, this.eastingShift), this.documentContext.Perspective.TransformationSetProvider?.Master?.GeoidModel, this.transformationParameters.Value))
            {
                return false;
            }

            // The determined scales are read back from param and inverted into factors. Example: a
            // returned Scale of 0.9996 gives a combined factor of about 1.0004; a missing grid or
            // height parameter gives NaN.
            combinedScale = 1.0d / param.Scale;

            gridScale = 1.0d / (param.GridScaleDeterminationParam?.Scale ?? double.NaN);

            heightScale = 1.0d / (param.HeightScaleDeterminationParam?.Scale ?? double.NaN);

            // Shifts are read from the shared Twostep's position transformation; if that is not a
            // 2D Helmert the scales are still returned with zero shifts.
            var positionTransformation = this.transformationParameters.Value.PositionTransformation as IHelmert2D;
            if (positionTransformation == null)
            {
                return true;
            }

            shiftX = positionTransformation.Shift.X;
            shiftY = positionTransformation.Shift.Y;

            return true;
        }

        /// <summary>
        /// Returns an errormessage in order to indicate that the avarage combined factor does not comply with the
        /// requirements. If the value is zero or if the value is not initialized an errormessage will be returned.
        /// </summary>
        /// <returns>Returns an errormessage if the value does not comply with the requirements, or null.</returns>
        private string ValidateAverageCombinedFactor()
        {
            // Reports NaN first, so an unset value shows the "not set" message rather than the
            // zero message.
            if (double.IsNaN(this.averageCombinedFactor))
            {
                return Properties.Resources.ProjectCoordinatesWindowViewModel_Validation_AverageCombinedFactor_NotSet;
            }
            else if (MathPrecision.AlmostZero(this.averageCombinedFactor))
            {
                return Properties.Resources.ProjectCoordinatesWindowViewModel_Validation_AverageCombinedFactor_Zero;
            }

            return null;
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // Registers the single rule on AverageCombinedFactor, so validation reports it against
            // that property.
            yield return ValidationRuleContainer.Simple(this, () => this.AverageCombinedFactor, this.ValidateAverageCombinedFactor);
        }

        void IWeakEventListener<ISettingsChangedEventArgs<CoordinateSystemSettings>>.Listen(object sender, ISettingsChangedEventArgs<CoordinateSystemSettings> message)
        {
            // Only a change to the coordinate order matters here, because it swaps which shift the
            // first and second columns show.
            if (message.ModifiedProperties.Contains("CoordinateOrder") == true)
            {
                if (this.documentContext?.Perspective?.IsDisposed == false)
                {
                    if (this.documentContext.Perspective?.OrdinateProvider != null)
                    {
                        this.coordinateOrder = this.documentContext.Perspective.OrdinateProvider.CoordinateOrder;
                        // Refresh updates both headers and both shift values at once after the
                        // order changes.
                        this.Refresh();
                    }
                }
            }
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Any unit settings change makes the view read UnitSettings again for its unit-aware
            // controls.
            this.NotifyOfPropertyChange(nameof(this.UnitSettings));
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Hides this pane asynchronously on the UI thread when the project goes away.
            Execute.BeginOnUIThread(() => DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ProjectCoordinatesPaneKey, false, true));

            ((ISelectionManager)this.documentContext.SelectionManager).SelectionChanged -= this.OnProjectSelectionChanged;
            this.documentContext.UnitSettings.EventAggregator.Unsubscribe((IWeakEventListener)this);
            this.documentContext.CoordinateSystemSettings.EventAggregator.Unsubscribe((IWeakEventListener)this);

            this.documentContext = null;
            // Dropping the Lazy means the next project builds its Twostep from its own
            // transformation set.
            this.transformationParameters = null;
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // Attaches to the document context of the newly activated project before any
            // subscription or read of the perspective.
            this.documentContext = this.documentContextManager.GetProjectDocumentContext((IPerspective)((ProjectPerspectiveEventArgs)message).Project);

            this.documentContext.SelectionManager.SelectionChanged += this.OnProjectSelectionChanged;

            this.documentContext.UnitSettings.EventAggregator.Subscribe((IWeakEventListener)this);
            this.documentContext.CoordinateSystemSettings.EventAggregator.Subscribe((IWeakEventListener)this);

            // The coordinate order is read before Cancel so that its Refresh already shows the
            // correct shift headers.
            this.coordinateOrder = ((IDocumentContext)this.documentContext).Perspective.OrdinateProvider.CoordinateOrder;

            // Cancel resets the pane to the first method with cleared inputs for the new project.
            this.Cancel();

            // If the projection cannot supply position scale factors, the pane is hidden and
            // transformationParameters keeps its current value.
            if (CanCalculatePositionScaleFactor(this.documentContext?.Perspective))
            {
                this.transformationParameters = new Lazy<ITwostep>(new Func<ITwostep>(this.GetTransformationParameters));
            }
            else
            {
                Execute.OnUIThreadAsync(() => DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ProjectCoordinatesPaneKey, false, true));
            }
        }

        void IHandle<ModelChangeEventArgs>.Handle(ModelChangeEventArgs message)
        {
            // Reacts only to transformation set changes or a full reload, as these can change the
            // ellipsoid, projection or datum the cached Twostep was built from.
            if (message.AnyChangesOfType<TransformationSet>() || message.Reload)
            {
                Execute.BeginOnUIThread(() =>
                {
                    // Resets the inputs and creates a fresh Lazy so that later determinations use
                    // the changed transformation set rather than a cached Twostep.
                    this.Cancel();
                    if (CanCalculatePositionScaleFactor(this.documentContext?.Perspective))
                    {
                        this.transformationParameters = new Lazy<ITwostep>(new Func<ITwostep>(this.GetTransformationParameters));
                    }
                    else
                    {
                        DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ProjectCoordinatesPaneKey, false, true);
                    }
                });
            }
        }
    }
}
