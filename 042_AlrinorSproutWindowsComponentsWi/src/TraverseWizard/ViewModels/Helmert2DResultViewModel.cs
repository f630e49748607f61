/*
 * Shows the result of the 2D transformation computed for a traverse (rotation, scale, shift,
 * rotation origin) and its height misclosure checks as one wizard page. Almost every getter reads
 * live from the parent wizard's Traverse, so values always reflect its current state. Activate
 * must run before the page is used: it stores the traverse application, reads the coordinate
 * order, rebuilds Points from the setups with per-axis tolerance flags, evaluates the height
 * misclosure tolerance and then refreshes every binding. The First/Second ordinate properties swap
 * east and north by coordinate order, so the view can bind to fixed columns.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Abbreviation = Alrinor.Sprout.Math.Units.Abbreviation;


namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Represent the result view of the 'Compute Transformation' step.
    /// </summary>
    internal sealed class Helmert2DResultViewModel : PropertyChangedBase, IWizardScreen
    {

        #region Fields

        /// <summary>
        /// Wizard that owns this page; all traverse data, document context and result points are
        /// reached through it.
        /// </summary>
        private readonly TraverseWizardViewModel parent;
        /// <summary>
        /// Filled in by Activate; until then it holds the enum's default value. The ordinate
        /// switches treat any value other than YX or XY like YX.
        /// </summary>
        private CoordinateOrder coordinateOrder;
        /// <summary>
        /// Tri-state: null means no check was possible, otherwise the result of CheckTolerances.
        /// </summary>
        private bool? isHeightMisclosureInTolerance;
        /// <summary>
        /// Starts true in the constructor and nothing in this class sets it to false.
        /// </summary>
        private bool isPageValid;
        /// <summary>
        /// Created lazily by the Points getter or by Activate, whichever runs first.
        /// </summary>
        private BindableCollection<CustomTechnicalPointItem> points;
        /// <summary>
        /// Assigned only in Activate, so ApplyScaleToObservations needs Activate to have run before
        /// it is read or written.
        /// </summary>
        private TPSTraverseApplication traverseApplication;

        #endregion

        #region Constructors

        public Helmert2DResultViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            parent = traverseWizardViewModel;
            this.isPageValid = true;
        }

        #endregion

        #region  Properties

        public double Accuracy1D
        {
            // Reports only the magnitude, so a stored -0.005 is shown as 0.005.
            get { return System.Math.Abs(this.parent.Traverse.Accuracy1D); }
        }

        public bool ApplyScaleToObservations
        {
            get
            {
                // Reads the flag directly from the application's parameter object, so the value
                // stays with the application rather than with this page.
                return ((ITPSTraverseParameter)this.traverseApplication.Parameter).ApplyComputedScale;
            }

            set
            {
                // Returns early on an unchanged value, so re-setting the same value raises no
                // change notification.
                if(((ITPSTraverseParameter)this.traverseApplication.Parameter).ApplyComputedScale == value)
                {
                    return;
                }

                ((ITPSTraverseParameter)this.traverseApplication.Parameter).ApplyComputedScale = value;
                this.NotifyOfPropertyChange("ApplyScaleToObservations");
            }
        }

        public bool CanApplyScaleToObservations
        {
            // Scale is NaN when no transformation was computed, so scaling can only be chosen once
            // a transformation exists. This property is refreshed only by the all-properties
            // notification at the end of Activate.
            get { return !double.IsNaN(this.Scale); }
        }

        public bool CanShow1DToleranceChecks
        {
            get
            {
                // Reads the parameter via parent.Traverse.Application rather than the stored
                // traverseApplication, so it works even before Activate.
                return ((ITPSTraverseParameter)this.parent.Traverse.Application.Parameter).UseHeightToleranceChecks;
            }
        }

        public TPSTraverseBalanceMethod HeightBalanceMethod
        {
            get { return this.parent.Traverse.HeightBalanceMethod; }

            set
            {
                // Writes through to the traverse. IsHeightReadOnly derives from this value, so its
                // binding is notified as well.
                this.parent.Traverse.HeightBalanceMethod = value;
                this.NotifyOfPropertyChange("IsHeightReadOnly");
                this.NotifyOfPropertyChange("HeightBalanceMethod");
            }
        }

        public string HeightBalanceMethodName
        {
            get { return EnumTranslationProvider.GetTranslation(this.parent.Traverse.HeightBalanceMethod); }
        }

        public double HeightError
        {
            // Comes from the traverse result, so it changes whenever the traverse is recomputed.
            get { return this.parent.Traverse.TraverseResult.HeightError; }
        }

        /// <summary>
        /// Returns true/false if the trial height misclosure in the tolerances, null if tolerance checks aren't enabled.
        /// </summary>
        public bool? IsHeightMisclosureInTolerance
        {
            get
            {
                return this.isHeightMisclosureInTolerance;
            }

            set 
            {
                // Notifies on every assignment, even when the value is unchanged.
                isHeightMisclosureInTolerance = value;
                this.NotifyOfPropertyChange("IsHeightMisclosureInTolerance");
            }
        }

        public bool IsHeightReadOnly
        {
            // Heights are locked while the misclosure is being spread automatically over the
            // points.
            get { return this.IsHeightMisclosureDistributed; }
        }

        public bool IsPageValid
        {
            get { return this.isPageValid; }

            set
            {
                this.isPageValid = value;
                this.NotifyOfPropertyChange("IsPageValid");
            }
        }


        public double MaxHeightCorrection
        {
            get { return this.parent.Traverse.TraverseResult.MaxHeightCorrection; }
        }

        public double MaxHeightError
        {
            get { return this.parent.Traverse.MaxHeightError; }
        }

        public double OriginEast
        {
            get
            {
                // With no transformation there is nothing to show, so NaN is returned.
                if (this.parent.Traverse.TraverseResult.Transformation == null)
                {
                    return double.NaN;
                }

                // East is read from the Y component and North from X.
                return this.parent.Traverse.TraverseResult.Transformation.RotationOrigin.Y;
            }
        }

        public double OriginFirstOrdinate
        {
            get
            {
                // XY puts north in the first column and YX puts east there. Any other order falls
                // back to the YX layout; the headers below use the same mapping so they stay in
                // step with the values.
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return this.OriginEast;
                    case CoordinateOrder.XY:
                        return this.OriginNorth;
                    default:
                        return this.OriginEast;
                }
            }
        }

        public string OriginFirstOrdinateHeader
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return Resources.Wizard_Traverse_OriginEast;
                    case CoordinateOrder.XY:
                        return Resources.Wizard_Traverse_OriginNorth;
                    default: 
                        return Resources.Wizard_Traverse_OriginEast;     
                }
            }
        }

        public double OriginNorth
        {
            get
            {
                if (this.parent.Traverse.TraverseResult.Transformation == null)
                {
                    return double.NaN;
                }

                return this.parent.Traverse.TraverseResult.Transformation.RotationOrigin.X;
            }
        }

        public double OriginSecondOrdinate
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return this.OriginNorth;
                    case CoordinateOrder.XY:
                        return this.OriginEast;
                    default:
                        return this.OriginNorth;
                }
            }
        }

        public string OriginSecondOrdinateHeader
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return Resources.Wizard_Traverse_OriginNorth;
                    case CoordinateOrder.XY:
                        return Resources.Wizard_Traverse_OriginEast;
                    default: 
                        return Resources.Wizard_Traverse_OriginNorth;     
                }
            }
        }

        public BindableCollection<CustomTechnicalPointItem> Points
        {
            // Creates the collection on first access, so bindings never receive null.
            get { return this.points ?? (this.points = new BindableCollection<CustomTechnicalPointItem>()); }
        }

        public double RotationAngleResValue
        {
            get
            {
                // Reads the transformation once into a local instead of walking the property chain
                // twice.
                var transform = this.parent.Traverse.TraverseResult.Transformation;
                if (transform == null)
                {
                    return double.NaN;
                }
                return transform.Rotation;
            }
        }

        public double Scale
        {
            get
            {
                var transform = this.parent.Traverse.TraverseResult.Transformation;
                if (transform == null)
                {
                    return double.NaN;
                }
                return transform.Scale;
            }
        }

        public double ShiftEast
        {
            get
            {
                if (this.parent.Traverse.TraverseResult.Transformation == null)
                {
                    return double.NaN;
                }

                // As with the origin, East comes from Shift.Y and North from Shift.X.
                return this.parent.Traverse.TraverseResult.Transformation.Shift.Y;
            }
        }

        public double ShiftFirstOrdinate
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return this.ShiftEast;
                    case CoordinateOrder.XY:
                        return this.ShiftNorth;
                    default:
                        return this.ShiftEast;
                }
            }
        }

        public string ShiftFirstOrdinateHeader
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return Resources.Wizard_Traverse_ShiftEast;
                    case CoordinateOrder.XY:
                        return Resources.Wizard_Traverse_ShiftNorth;
                    default: 
                        return Resources.Wizard_Traverse_ShiftEast;     
                }
            }
        }

        public double ShiftNorth
        {
            get
            {
                if (this.parent.Traverse.TraverseResult.Transformation == null)
                {
                    return double.NaN;
                }

                return this.parent.Traverse.TraverseResult.Transformation.Shift.X;
            }
        }

        public double ShiftSecondOrdinate
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return this.ShiftNorth;
                    case CoordinateOrder.XY:
                        return this.ShiftEast;
                    default:
                        return this.ShiftNorth;
                }
            }
        }

        public string ShiftSecondOrdinateHeader
        {
            get
            {
                switch(this.coordinateOrder)
                {
                    case CoordinateOrder.YX:
                        return Resources.Wizard_Traverse_ShiftNorth;
                    case CoordinateOrder.XY:
                        return Resources.Wizard_Traverse_ShiftEast;
                    default: 
                        return Resources.Wizard_Traverse_ShiftNorth;     
                }
            }
        }

        public string ThirdOrdinateHeader
        {
            get
            {
                // Adds the unit to the header text, e.g. a header "Height" with the abbreviation
                // "m" gives "Height [m]".
                var thirdHeader = OrdinateProvider.DefaultThirdHeader;
                var distanceUnit = Abbreviation.Get(UnitSettings.DistanceUnit);
                return thirdHeader + " [" + distanceUnit + "]";
            }
        }

        public double TotalLength => this.parent.Traverse.Length;

        public UnitSettings UnitSettings
        {
            // Takes the document's current unit settings on each read, so a change of units shows
            // up on the next refresh.
            get { return this.parent.DocumentContext.UnitSettings.Current; }
        }

        private bool IsHeightMisclosureDistributed
        {
            get
            {
                // A least squares adjustment never counts as distributed, whatever the balance
                // method is, so heights stay editable.
                if (this.parent.CurrentAdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares)
                {
                    return false;
                }

                // Only the Distributed and Proportional balance methods lock the heights.
                return this.HeightBalanceMethod == TPSTraverseBalanceMethod.Distributed ||
                       this.HeightBalanceMethod == TPSTraverseBalanceMethod.Proportional;
            }
        }

        #endregion

        #region Methods

        public void Activate()
        {
            // 1. Set traverseApplication.
            this.traverseApplication = (TPSTraverseApplication)this.parent.TraverseApplication;
            // The appender below needs an existing collection, even if the Points getter has not
            // run yet.
            if (this.points == null)
            {
                this.points = new BindableCollection<CustomTechnicalPointItem>();
            }

            // Any missing link in the context chain gives null, and GetValueOrDefault then uses
            // the enum's default value.
            var coordinateSystem = this.parent.ViewModelContext?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder;
            this.coordinateOrder = coordinateSystem.GetValueOrDefault();

            // All changes to Points in this block go through the appender, which is disposed
            // before the tolerance check and the final notification.
            using (var pointsAppender = new BindableCollectionAppender<CustomTechnicalPointItem>(points))
            {
                // The list is rebuilt from scratch, so calling Activate again does not duplicate
                // rows.
                pointsAppender.Clear();

                // While heights are read-only the parent shares the traverse's own list. Otherwise
                // it gets a separate list holding the same position objects, so changes to the
                // parent's list do not alter the traverse's list.
                this.parent.ResultPoints = this.IsHeightReadOnly ? this.parent.Traverse.ResultPoints : new List<IPosition>(this.parent.Traverse.ResultPoints);

                if (this.traverseApplication != null)
                {
                    // One index i lines up the setups, the result points and the DeltaEasting,
                    // DeltaNorthing and DeltaHeight arrays.
                    for (var i = 0; i < this.traverseApplication.TraverseSetups.Count; i++)
                    {
                        // Setups without a matching result point get no row. Because the count is
                        // fixed, every later index is skipped too.
                        if (i >= this.parent.ResultPoints.Count)
                        {
                            continue;
                        }

                        var setup = this.traverseApplication.TraverseSetups[i];
                        var deltaEasting = this.parent.Traverse.DeltaEasting[i];
                        var deltaNorthing = this.parent.Traverse.DeltaNorthing[i];
                        var deltaThirdOrdinate = this.parent.Traverse.DeltaHeight[i];
                        bool? isDeltaEastingInTolerance = null;
                        bool? isDeltaNorthingInTolerance = null;
                        bool? isDeltaThirdOrdinateInTolerance = null;

                        // A flag stays null ("not checked") unless both the limit and the delta
                        // are numbers. Example: delta -0.012 and limit 0.010 give 0.012 > 0.010,
                        // so false. Because the limit also goes through Abs, a negative limit acts
                        // like its magnitude.
                        if (!double.IsNaN(this.parent.Traverse.MaxEastDifference) && !double.IsNaN(deltaEasting))
                        {
                            isDeltaEastingInTolerance = System.Math.Abs(deltaEasting) <= System.Math.Abs(this.parent.Traverse.MaxEastDifference);
                        }

                        if (!double.IsNaN(this.parent.Traverse.MaxNorthDifference) && !double.IsNaN(deltaNorthing))
                        {
                            isDeltaNorthingInTolerance = System.Math.Abs(deltaNorthing) <= System.Math.Abs(this.parent.Traverse.MaxNorthDifference);
                        }

                        // height tolerance
                        if (!double.IsNaN(this.parent.Traverse.MaxHeightDifference) && !double.IsNaN(deltaThirdOrdinate))
                        {
                            // The height flag follows the same rule, using MaxHeightDifference as
                            // the limit.
                            isDeltaThirdOrdinateInTolerance = System.Math.Abs(deltaThirdOrdinate) <= System.Math.Abs(this.parent.Traverse.MaxHeightDifference);
                        }

                        // Each row combines the setup's technical point, its adjusted result
                        // position and its preliminary position, which is null when the setup has
                        // no result.
                        var item = new CustomTechnicalPointItem(
                            this.parent.ViewModelContext,
                            (Alrinor.Sprout.Dom.TechnicalPoint)setup.InstrumentSetup.TechnicalPoint,
                            this.parent.ResultPoints[i],
                            setup.Result?.PreliminaryPosition);
                        // The height delta does not depend on the coordinate order, so it is set
                        // before the branch.
                        item.DeltaThirdOrdinate = deltaThirdOrdinate;
                        item.IsDeltaThirdOrdinateInTolerance = isDeltaThirdOrdinateInTolerance;

                        if (this.coordinateOrder == CoordinateOrder.XY)
                        {
                            // In XY order north is shown first, so northing and its flag go into
                            // the first column.
                            item.DeltaFirstOrdinate = deltaNorthing;
                            item.DeltaSecondOrdinate = deltaEasting;
                            item.IsDeltaFirstOrdinateInTolerance = isDeltaNorthingInTolerance;
                            item.IsDeltaSecondOrdinateInTolerance = isDeltaEastingInTolerance;
                        }
                        else
                        {
                            // Every order other than XY shows east first, in line with the
                            // ordinate properties.
                            item.DeltaFirstOrdinate = deltaEasting;
                            item.DeltaSecondOrdinate = deltaNorthing;
                            item.IsDeltaFirstOrdinateInTolerance = isDeltaEastingInTolerance;
                            item.IsDeltaSecondOrdinateInTolerance = isDeltaNorthingInTolerance;
                        }

                        pointsAppender.Add(item);
                    }
                }
            }

            // Set Tolerances for Heights.
            CheckTolerances();

            // An empty property name tells the bindings that every property changed, which
            // refreshes all the computed getters at once.
            this.NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Nothing is released or reset on leaving the page; Activate rebuilds everything on the
        /// next visit.
        /// </summary>
        public void Deactivate()
        {
        }

        private void CheckTolerances()
        {
            // The flag is cleared first, so a result from an earlier run is not kept when either
            // value below is NaN.
            this.IsHeightMisclosureInTolerance = null;

            // Check if the trial height misclosure, read from the traverse, is within the height tolerance.
            if (double.IsNaN(this.parent.Traverse.MaxHeightDifference))
            {
                return;
            }

            if (double.IsNaN(this.parent.Traverse.HeightMisclosure))
            {
                return;
            }

            // Compares magnitudes, e.g. a misclosure of -0.018 against a limit of 0.020 gives
            // 0.018 <= 0.020, so true.
            this.IsHeightMisclosureInTolerance = System.Math.Abs(this.parent.Traverse.HeightMisclosure) <= System.Math.Abs(this.parent.Traverse.MaxHeightDifference);
        }

        #endregion
    }
}
