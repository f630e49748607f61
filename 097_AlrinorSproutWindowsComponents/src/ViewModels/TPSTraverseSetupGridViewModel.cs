/*
 * Presents one traverse setup (an instrument station with an optional backsight and foresight) as
 * flat, bindable values for a grid row. The constructor first picks the backsight and foresight
 * measurement view models from the supplied list and subscribes to their change events. It then
 * resets every display value to NaN, empty or minimum defaults and copies what the domain setup
 * provides. Tolerance flags and differences are three-valued or NaN and are set from outside; each
 * change of the angle, height or slope-distance flag also raises a change for the combined
 * IsSetupInTolerance. Dispose detaches the handlers attached while choosing the sights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public class TPSTraverseSetupGridViewModel : DomainItemViewModel
    {
        #region Private Fields

        /// <summary>
        /// Starts as true in the constructor, as does heightIsInTolerance, while
        /// slopeDistanceIsInTolerance starts null, so the combined flag starts as null.
        /// </summary>
        private bool? angleIsInTolerance;
        private BindableCollection<TPSMeasurementGridViewModel> backsightForesightTPSMeasurementViewModels;
        private DateTime dateTime;
        /// <summary>
        /// The four difference fields start as NaN and stay NaN until an outside caller assigns
        /// them through their public setters.
        /// </summary>
        private double differenceBS;
        private bool? differenceBSIsInTolerance;
        private bool? backsightDeltaHeightDifferenceIsInTolerance;
        private double differenceFS;
        private bool? differenceFSIsInTolerance;
        private bool? foresightDeltaHeightDifferenceIsInTolerance;
        private double backsightDeltaHeightDifference;
        private double foresightDeltaHeightDifference;
        /// <summary>
        /// Stays null when the setup has no technical point; the ordinate and height getters then
        /// return NaN instead of creating a position.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        private bool? heightIsInTolerance;
        /// <summary>
        /// Makes a second Dispose call return early instead of unsubscribing again.
        /// </summary>
        private bool isDisposed;
        private bool isUsedInReducedMeasurementApplication;
        private bool? slopeDistanceIsInTolerance;
        /// <summary>
        /// NaN when the setup's scale is effectively 1 or when there is no instrument setup, so a
        /// grid shows only scales that actually change distances.
        /// </summary>
        private double appliedHorizontalDistanceScale;
        private double backsightHorizontalDistance;
        private double backsightDeltaHeight;
        private double foresightDeltaHeight;
        private TPSMeasurementGridViewModel backsightMeasurementViewModel;
        private string backsightPointId;
        private double foresightHorizontalDistance;
        private TPSMeasurementGridViewModel foresightMeasurementViewModel;
        private string foresightPointId;
        private double instrumentHeight;
        private string instrumentSerialNumber;
        private string instrumentSetupPoint;
        private string instrumentSetupPointRole;
        private string instrumentType;
        private string setupMethod;
        private string source;
        private DateTime technicalPointDateTime;

		#endregion

		#region Lifecycle

		/// <summary>
		/// Chains with a null list, so no backsight or foresight view model is chosen and
		/// BacksightForesightTPSMeasurementViewModels stays empty.
		/// </summary>
		public TPSTraverseSetupGridViewModel(DomainItemViewModelContext context, ITPSTraverseSetup tpsTraverseSetup) : this(context, tpsTraverseSetup, null)
        {
		}

        public TPSTraverseSetupGridViewModel(DomainItemViewModelContext context, ITPSTraverseSetup tpsTraverseSetup, IEnumerable<TPSMeasurementGridViewModel> tpsMeasurementGridViewModels) : base(context, (Alrinor.Sprout.Model.IDomainObject)tpsTraverseSetup)
        {
            // With angle and height true and slope distance null, IsSetupInTolerance returns null:
            // the all-true test fails on slope and no flag is false.
            this.angleIsInTolerance = true;
            this.differenceBS = Double.NaN;
            this.differenceFS = Double.NaN;
            this.backsightDeltaHeightDifference = Double.NaN;
            this.foresightDeltaHeightDifference = Double.NaN;
            this.heightIsInTolerance = true;
            this.appliedHorizontalDistanceScale = Double.NaN;

            // SetTPSTraverseSetup does not read the sight view models, so the two steps fill
            // separate state.
            SetSightsViewModels(tpsMeasurementGridViewModels);
            SetTPSTraverseSetup(tpsTraverseSetup);
        }

        #endregion

		#region Public Properties

        /// <summary>
        /// The setter also notifies IsSetupInTolerance because that property is computed from this
        /// flag and has no field of its own.
        /// </summary>
        public bool? AngleIsInTolerance
        {
            get
            {
                return this.angleIsInTolerance;
            }

            set
            {
                this.angleIsInTolerance = value;
                this.NotifyOfPropertyChange(() => AngleIsInTolerance);
                this.NotifyOfPropertyChange(() => IsSetupInTolerance);
            }
        }

        /// <summary>
        /// The private setter raises no change notification; the value is fixed once construction
        /// ends.
        /// </summary>
        public double AppliedHorizontalDistanceScale
        {
            get
            {
                return this.appliedHorizontalDistanceScale;
            }

            private set
            {
                this.appliedHorizontalDistanceScale = value;
            }
        }

        /// <summary>
        /// Built on first read from the sight view models chosen at construction, holding zero, one
        /// or two items with the backsight first.
        /// </summary>
        public BindableCollection<TPSMeasurementGridViewModel> BacksightForesightTPSMeasurementViewModels
        {
            get
            {
                if (backsightForesightTPSMeasurementViewModels == null)
                {
                    this.backsightForesightTPSMeasurementViewModels = new BindableCollection<TPSMeasurementGridViewModel>();
                    if (BacksightMeasurementViewModel != null)
                    {
                        this.backsightForesightTPSMeasurementViewModels.Add(BacksightMeasurementViewModel);
                    }

                    if (ForesightMeasurementViewModel != null)
                    {
                        this.backsightForesightTPSMeasurementViewModels.Add(ForesightMeasurementViewModel);
                    }
                }

                return this.backsightForesightTPSMeasurementViewModels;
            }
        }

        /// <summary>
        /// Like the other private setters here, this one raises no notification because it is
        /// written only while the setup values are copied in the constructor.
        /// </summary>
        public double BacksightHorizontalDistance
        {
            get
            {
                return this.backsightHorizontalDistance;
            }

            private set
            {
                this.backsightHorizontalDistance = value;
            }
        }

        /// <summary>
        /// Change notifications for this value come from OnReducedMeasurementPropertyChanged when a
        /// sight reports a new reduced level distance measurement.
        /// </summary>
        public double BacksightDeltaHeight
        {
            get
            {
                return this.backsightDeltaHeight;
            }

            private set
            {
                this.backsightDeltaHeight = value;
            }
        }

        public double ForesightDeltaHeight
        {
            get
            {
                return this.foresightDeltaHeight;
            }

            private set
            {
                this.foresightDeltaHeight = value;
            }
        }

        public TPSMeasurementGridViewModel BacksightMeasurementViewModel
        {
            get
            {
                return this.backsightMeasurementViewModel;
            }

            private set
            {
                this.backsightMeasurementViewModel = value;
            }
        }

        public string BacksightPointId
        {
            get
            {
                return this.backsightPointId;
            }

            private set
            {
                this.backsightPointId = value;
            }
        }

        /// <summary>
        /// Null when there is no backsight or when it is not a reduced measurement view model.
        /// </summary>
        public TPSReducedMeasurementGridViewModel BacksightReducedMeasurementViewModel
        {
            get
            {
                return BacksightMeasurementViewModel as TPSReducedMeasurementGridViewModel;
            }
        }

        /// <summary>
        /// Taken from the instrument setup; DateTime.MinValue when the domain setup has no
        /// instrument setup.
        /// </summary>
        public override DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
        }

        /// <summary>
        /// Assigning this value notifies only itself; no tolerance flag is recomputed here.
        /// </summary>
        public double DifferenceBS
        {
            get
            {
                return this.differenceBS;
            }
            set
            {
                this.differenceBS = value;
                NotifyOfPropertyChange(() => this.DifferenceBS);
            }
        }

        public bool? DifferenceBSIsInTolerance
        {
            get
            {
                return this.differenceBSIsInTolerance;
            }

            set
            {
                this.differenceBSIsInTolerance = value;
                this.NotifyOfPropertyChange(() => DifferenceBSIsInTolerance);
            }
        }

        public bool? BacksightDeltaHeightDifferenceIsInTolerance
        {
            get
            {
                return this.backsightDeltaHeightDifferenceIsInTolerance;
            }

            set
            {
                this.backsightDeltaHeightDifferenceIsInTolerance = value;
                this.NotifyOfPropertyChange(() => BacksightDeltaHeightDifferenceIsInTolerance);
            }
        }

        public double DifferenceFS
        {
            get
            {
                return this.differenceFS;
            }

            set
            {
                this.differenceFS = value;
                NotifyOfPropertyChange(() => this.DifferenceFS);
            }
        }

        public bool? DifferenceFSIsInTolerance
        {
            get
            {
                return this.differenceFSIsInTolerance;
            }

            set
            {
                this.differenceFSIsInTolerance = value;
                this.NotifyOfPropertyChange(() => DifferenceFSIsInTolerance);
            }
        }

        public bool? ForesightDeltaHeightDifferenceIsInTolerance
        {
            get
            {
                return this.foresightDeltaHeightDifferenceIsInTolerance;
            }

            set
            {
                this.foresightDeltaHeightDifferenceIsInTolerance = value;
                this.NotifyOfPropertyChange(() => ForesightDeltaHeightDifferenceIsInTolerance);
            }
        }

        public double BacksightDeltaHeightDifference
        {
            get
            {
                return this.backsightDeltaHeightDifference;
            }

            set
            {
                this.backsightDeltaHeightDifference = value;
                this.NotifyOfPropertyChange(() => BacksightDeltaHeightDifference);
            }
        }

        public double ForesightDeltaHeightDifference
        {
            get
            {
                return this.foresightDeltaHeightDifference;
            }

            set
            {
                this.foresightDeltaHeightDifference = value;
                NotifyOfPropertyChange(() => this.ForesightDeltaHeightDifference);
            }
        }

        /// <summary>
        /// The first read of any ordinate or height builds the ExtendedPosition; later reads reuse
        /// it through the lazy wrapper.
        /// </summary>
        public double EllipsoidalHeight
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return Double.NaN;
                }

                return this.extendedPosition.Value.EllipsoidalHeight;
            }
        }

        public double FirstOrdinate
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return Double.NaN;
                }

                return this.extendedPosition.Value.FirstValue;
            }
        }

        public double ForesightHorizontalDistance
        {
            get
            {
                return this.foresightHorizontalDistance;
            }

            private set
            {
                this.foresightHorizontalDistance = value;
            }
        }

        public TPSMeasurementGridViewModel ForesightMeasurementViewModel
        {
            get
            {
                return this.foresightMeasurementViewModel;
            }

            private set
            {
                this.foresightMeasurementViewModel = value;
            }
        }

        public string ForesightPointId
        {
            get
            {
                return this.foresightPointId;
            }

            private set
            {
                this.foresightPointId = value;
            }
        }

        public TPSReducedMeasurementGridViewModel ForesightReducedMeasurementViewModel
        {
            get
            {
                return ForesightMeasurementViewModel as TPSReducedMeasurementGridViewModel;
            }
        }

        public double GeoidSeparation
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return Double.NaN;
                }

                return this.extendedPosition.Value.GeoidSeparation;
            }
        }

        /// <summary>
        /// The setter also notifies IsSetupInTolerance, which depends on this flag.
        /// </summary>
        public bool? HeightIsInTolerance
        {
            get
            {
                return this.heightIsInTolerance;
            }

            set
            {
                this.heightIsInTolerance = value;
                this.NotifyOfPropertyChange(() => HeightIsInTolerance);
                this.NotifyOfPropertyChange(() => IsSetupInTolerance);
            }
        }

        public double InstrumentHeight
        {
            get
            {
                return this.instrumentHeight;
            }

            private set
            {
                this.instrumentHeight = value;
            }
        }

        public string InstrumentSerialNumber
        {
            get
            {
                return this.instrumentSerialNumber;
            }

            private set
            {
                this.instrumentSerialNumber = value;
            }
        }

        public string InstrumentSetupPoint
        {
            get
            {
                return this.instrumentSetupPoint;
            }

            private set
            {
                this.instrumentSetupPoint = value;
            }
        }

        public string InstrumentSetupPointRole
        {
            get
            {
                return this.instrumentSetupPointRole;
            }

            private set
            {
                this.instrumentSetupPointRole = value;
            }
        }

        public string InstrumentType
        {
            get
            {
                return this.instrumentType;
            }

            private set
            {
                this.instrumentType = value;
            }
        }

        /// <summary>
        /// True only when all three flags are true, false when any is false, otherwise null; for
        /// example angle true, height false, slope null gives false.
        /// </summary>
        public bool? IsSetupInTolerance
        {
            get
            {
                if (AngleIsInTolerance == true && HeightIsInTolerance == true && IsSlopeDistanceInTolerance == true)
                {
                    return true;
                }

                if (AngleIsInTolerance == false || HeightIsInTolerance == false || IsSlopeDistanceInTolerance == false)
                {
                    return false;
                }

                return null;
            }
        }

        /// <summary>
        /// The setter also notifies IsSetupInTolerance, which depends on this flag.
        /// </summary>
        public bool? IsSlopeDistanceInTolerance
        {
            get
            {
                return this.slopeDistanceIsInTolerance;
            }

            set
            {
                this.slopeDistanceIsInTolerance = value;
                this.NotifyOfPropertyChange(() => IsSlopeDistanceInTolerance);
                this.NotifyOfPropertyChange(() => IsSetupInTolerance);
            }
        }

        public bool IsUsedInReducedMeasurementApplication
        {
            get
            {
                return this.isUsedInReducedMeasurementApplication;
            }

            // Returning on an unchanged value skips pushing the flag to the sights and raising a
            // redundant notification.
            set
            {
                if (value.Equals(this.isUsedInReducedMeasurementApplication))
                {
                    return;
                }

                this.isUsedInReducedMeasurementApplication = value;

                // Requires the domain object to be the concrete TPSTraverseSetup; the cast fails
                // for any other ITPSTraverseSetup. The `?.Count > 0` test is false when the
                // foresight application list is null, because a null count compared with 0 yields
                // false.
                bool enabled = ((TPSTraverseSetup)DomainObject).InstrumentSetup.SetsOfAnglesApplication != null ||
                               ((TPSTraverseSetup)DomainObject).InstrumentSetup.MeasureForesightApplications?.Count > 0;

                if (this.BacksightMeasurementViewModel != null)
                {
                    // The sights receive the flag only when the setup has an application that uses
                    // them; for example a value of true with enabled false gives each sight false.
                    this.BacksightMeasurementViewModel.IsUsedInReducedMeasurementApplication =
                        isUsedInReducedMeasurementApplication && enabled;
                }

                if (this.ForesightMeasurementViewModel != null)
                {
                    this.ForesightMeasurementViewModel.IsUsedInReducedMeasurementApplication =
                        isUsedInReducedMeasurementApplication && enabled;
                }

                this.NotifyOfPropertyChange(nameof(IsUsedInReducedMeasurementApplication));
            }
        }

        /// <summary>
        /// Formats as setup point id, then the setup point date and backsight point id in
        /// parentheses, using the current UI culture. It reads the domain chain on every access
        /// rather than the cached fields.
        /// </summary>
        public string Label
        {
            get
            {
                return string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0} ({1} {2})",
                    ((TPSTraverseSetup)this.DomainObject).InstrumentSetup.TechnicalPoint.AbstractPoint.PointId,
                    DateTimeFormatter.Default.ToString(((TPSTraverseSetup)this.DomainObject).InstrumentSetup.TechnicalPoint.DateTime),
                    ((TPSTraverseSetup)this.DomainObject).Backsight.Target.TechnicalPoint.AbstractPoint.PointId);
            }
        }

        /// <summary>
        /// Returns NaN when no position was set up, matching the other ordinate getters.
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return Double.NaN;
                }

                return this.extendedPosition.Value.SecondValue;
            }
        }

        public string SetupMethod
        {
            get
            {
                return this.setupMethod;
            }

            private set
            {
                this.setupMethod = value;
            }
        }

        public string Source
        {
            get
            {
                return this.source;
            }

            private set
            {
                this.source = value;
            }
        }

        public DateTime TechnicalPointDateTime
        {
            get
            {
                return this.technicalPointDateTime;
            }

            private set
            {
                this.technicalPointDateTime = value;
            }
        }

        public double ThirdOrdinate
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return Double.NaN;
                }

                return this.extendedPosition.Value.ThirdValue;
            }
        }

        /// <summary>
        /// Casts on every read, so it requires the same concrete domain type as the reduced
        /// measurement flag.
        /// </summary>
        public TPSTraverseSetup TraverseSetup
        {
            get
            {
                return (TPSTraverseSetup)this.DomainObject;
            }
        }

		#endregion

		#region Public Methods

        /// <summary>
        /// Resets only the angle and height flags; IsSetupInTolerance then becomes false if the
        /// slope distance flag is false, otherwise null.
        /// </summary>
        public void ClearQualityValues()
        {
            this.AngleIsInTolerance = null;
            this.HeightIsInTolerance = null;

            // Only sights that are reduced measurement view models have quality values to clear;
            // other sight types are left unchanged.
            if (this.BacksightReducedMeasurementViewModel != null)
            {
                this.BacksightReducedMeasurementViewModel.ClearQualityValues();
            }

            if (this.ForesightReducedMeasurementViewModel != null)
            {
                this.ForesightReducedMeasurementViewModel.ClearQualityValues();
            }
        }

        /// <summary>
        /// Only detaches the change handlers; the view model's values remain readable afterwards.
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }

            // Each sight was subscribed once in SetSightsViewModels, so one unsubscription per
            // sight balances it.
            if (this.BacksightMeasurementViewModel != null)
            {
                this.BacksightMeasurementViewModel.PropertyChanged -= OnReducedMeasurementPropertyChanged;
            }

            if (this.ForesightMeasurementViewModel != null)
            {
                this.ForesightMeasurementViewModel.PropertyChanged -= OnReducedMeasurementPropertyChanged;
            }

            this.isDisposed = true;
        }

		#endregion

		#region Private Methods

        /// <summary>
        /// Both sights are subscribed, so a reduced level distance change on either one is
        /// forwarded as a change of BacksightDeltaHeight.
        /// </summary>
        private void OnReducedMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("BacksightReducedLevelDistanceMeasurement"))
            {
                this.NotifyOfPropertyChange(nameof(BacksightDeltaHeight));
            }
        }

        /// <summary>
        /// Puts every display value into its empty state so fields the new setup does not supply
        /// never keep stale data. SetupMethod gets the translated default method rather than an
        /// empty string.
        /// </summary>
        private void ResetTPSTraverseSetup()
        {
            AppliedHorizontalDistanceScale = Double.NaN;
            BacksightHorizontalDistance = Double.NaN;
            BacksightDeltaHeight = Double.NaN;
            BacksightDeltaHeightDifference = Double.NaN;
            BacksightPointId = String.Empty;
            dateTime = DateTime.MinValue;
            // Clearing the lazy position makes the ordinate and height getters return NaN until a
            // technical point supplies a new one.
            extendedPosition = null;
            ForesightDeltaHeight = Double.NaN;
            ForesightDeltaHeightDifference = Double.NaN;
            ForesightPointId = String.Empty;
            ForesightHorizontalDistance = Double.NaN;
            InstrumentHeight = Double.NaN;
            InstrumentType = String.Empty;
            InstrumentSerialNumber = String.Empty;
            InstrumentSetupPoint = String.Empty;
            InstrumentSetupPointRole = String.Empty;
            SetupMethod = EnumTranslationProvider.GetTranslation(TPSSetupMethod.Default);
            Source = String.Empty;
            TechnicalPointDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Clears both sights first, so a null or empty list leaves the view model without sights.
        /// </summary>
        private void SetSightsViewModels(IEnumerable<TPSMeasurementGridViewModel> tpsMeasurementGridViewModels)
        {
            this.BacksightMeasurementViewModel = null;
            this.ForesightMeasurementViewModel = null;

            if (tpsMeasurementGridViewModels == null)
            {
                return;
            }

            // Materialises the sequence once so the two searches below do not enumerate the
            // caller's sequence twice.
            var tpsMeasurementViewModels = tpsMeasurementGridViewModels.ToList();

            if (tpsMeasurementViewModels.Count == 0)
            {
                return;
            }

            // The first item flagged as a backsight wins; later ones are ignored and not
            // subscribed.
            this.BacksightMeasurementViewModel = 
                tpsMeasurementViewModels.FirstOrDefault(i => i.IsBacksight);

            if (BacksightMeasurementViewModel != null)
            {
                // This subscription lets reduced level distance changes on the sight reach this
                // view model; Dispose removes it.
                this.BacksightMeasurementViewModel.PropertyChanged += OnReducedMeasurementPropertyChanged;
            }

            // The first item flagged as a foresight wins, chosen independently of the backsight
            // search.
            this.ForesightMeasurementViewModel = 
                tpsMeasurementViewModels.FirstOrDefault(i => i.IsForesight);

            if (ForesightMeasurementViewModel != null)
            {
                this.ForesightMeasurementViewModel.PropertyChanged += OnReducedMeasurementPropertyChanged;
            }
        }

        /// <summary>
        /// Backsight and foresight are each optional; without an instrument setup the method
        /// returns after them, leaving all instrument values at their reset defaults.
        /// </summary>
        private void SetTPSTraverseSetup(ITPSTraverseSetup tpsTraverseSetup)
        {
            ResetTPSTraverseSetup();

            if (tpsTraverseSetup.Backsight != null)
            {
                BacksightPointId = tpsTraverseSetup.Backsight.TargetPointId();
                BacksightHorizontalDistance = tpsTraverseSetup.Backsight.HorizontalDistance;
                BacksightDeltaHeight = tpsTraverseSetup.Backsight.HeightDifference();
            }

            if (tpsTraverseSetup.Foresight != null)
            {
                ForesightPointId = tpsTraverseSetup.Foresight.TargetPointId();
                ForesightHorizontalDistance = tpsTraverseSetup.Foresight.HorizontalDistance;
                ForesightDeltaHeight = tpsTraverseSetup.Foresight.HeightDifference();
            }

            var d = tpsTraverseSetup.InstrumentSetup;

            if (d == null)
            {
                return;
            }

            // Without a technical point the setup point, its role, date, source and position keep
            // their defaults, while the remaining instrument values are still copied.
            var technicalPoint = d.TechnicalPoint;

            if (technicalPoint != null)
            {
                InstrumentSetupPoint = technicalPoint.PointId();
                InstrumentSetupPointRole = EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
                TechnicalPointDateTime = technicalPoint.DateTime;

                // The lambda captures the technical point and reads the document perspective only
                // when the position is first needed, not at construction.
                this.extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint, Context.DocumentContext.Perspective));

                // Source is filled with the same translated point role as
                // InstrumentSetupPointRole.
                Source = EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
            }

            // A scale that MathPrecision.AlmostEqual judges equal to 1, such as exactly 1, is
            // stored as NaN; any scale it judges different from 1 is kept as given.
            this.AppliedHorizontalDistanceScale = !MathPrecision.AlmostEqual(d.AppliedHorizontalDistanceScale, 1) ? d.AppliedHorizontalDistanceScale: Double.NaN;

            // An imported or user-set orientation azimuth takes precedence, so its source is shown
            // as the setup method even when a setup application exists.
            if (d.OrientationAzimuthSource == OrientationAzimuthSource.Imported ||
                d.OrientationAzimuthSource == OrientationAzimuthSource.SetByUser)
            {
                SetupMethod = EnumTranslationProvider.GetTranslation(d.OrientationAzimuthSource);
            }
            else
            {
                var setup = d.SetupApplication;
                // Without a setup application the translated default method is shown, matching the
                // reset value.
                if (setup == null)
                {
                    SetupMethod = EnumTranslationProvider.GetTranslation(TPSSetupMethod.Default);
                }
                else
                {
                    SetupMethod = EnumTranslationProvider.GetTranslation(setup.SetupMethod);
                }
            }

            InstrumentHeight = d.InstrumentHeight;

            // Instrument type and serial number stay empty when no instrument information is
            // present.
            var instrumentInfo = d.InstrumentInfo;

            if (instrumentInfo != null)
            {
                InstrumentType = instrumentInfo.Type;
                InstrumentSerialNumber = instrumentInfo.SerialNumber;
            }

            // Feeds the DateTime property override; set last, so a setup without an instrument
            // setup keeps DateTime.MinValue.
            dateTime = d.DateTime;
        }

		#endregion
	}
}
