/*
 * Presents one row of a levelling booking sheet in a measurement grid by copying values from a
 * level measurement or a level target into flat properties that grid columns read. A row is built
 * either for a level line, where it is located by setup and observation index, or for a single
 * level run, where it is located by observation index alone. Every load calls Reset first, which
 * empties strings, sets numbers to NaN and clears lazy values. SetLevelMeasurement or
 * SetLevelTarget then fills whatever the source provides. Positions and translated enum texts are
 * held as FastLazy values and are read through Value when a column asks for them.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Both constructors and both loaders are protected, so a derived row type decides which loader
    /// runs and when.
    /// </summary>
    public class LevelBookingSheetGridViewModel : MeasurementGridViewModel
    {
        #region Fields

        /// <summary>
        /// These are backing fields for the grid columns. A numeric field holds NaN when the source
        /// gives no value, and that NaN stands for an empty cell.
        /// </summary>
        private bool applyEarthCurvatureCorrection;
        private string applyEarthCurvatureCorrectionInfo;
        private double azimuth;
        private double backsight;
        private double calibrationTemperature;
        private DateTime dateTime;
        private string description;
        private double distance;
        private double distanceBalance;
        private double expansionCoefficient;
        /// <summary>
        /// This is null when the row has no technical point. The ordinate properties then return
        /// NaN without reading the lazy value.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        private double fall;
        private double foresight;
        private double heightDifference;
        private double intermediate;
        private bool isActive;
        private bool isTurningPoint;
        /// <summary>
        /// kind and measureMode hold translated enum text. They are FastLazy.Empty after Reset and
        /// are replaced in SetLevelMeasurement from the measurement's Kind and Mode.
        /// </summary>
        private FastLazy<string> kind;
        private double meanStandardDeviation;
        private FastLazy<string> measureMode;
        private double numberOfMeasurements;
        private string pointId;
        private double rise;
        private double sequentialHeightDifference;
        private double setoutResultHeight;
        private double setoutResultHeightDifference;
        private double setoutResultDistance;
        private double spread;
        private double standardDeviation;
        private double stationBacksigthsDifference;
        private double stationDifference;
        private double stationForesightsDifference;
        private double temperature;
        private double totalDistance;
        private double totalDistanceBalance;
        private double totalStationDifference;
        /// <summary>
        /// These are fixed at construction. Only the application that matches the constructor used
        /// is assigned; the other stays null, and an index the constructor does not set stays 0.
        /// </summary>
        private readonly int indexLevelObservation;
        private readonly int indexLevelSetup;
        private readonly ILevelLineApplication levelLineApplication;
        private readonly ILevelMeasureApplication levelMeasureApplication;

        #endregion

        #region Constructors

        /// <summary>
        /// A row of a level line: the setup and observation indexes locate it in the line's setups.
        /// </summary>
        protected LevelBookingSheetGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Model.IMetadataProvider domainObject,
            Alrinor.Sprout.Dom.Features.EntityRepresentation representation,
            ILevelLineApplication levelLineApplication,
            int indexLevelSetup,
            int indexLevelObservation,
            string toolTip)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)domainObject, representation, toolTip, DateTime.MinValue)
        {
            // SetLevelTarget depends on the values assigned here. It reads the setup at
            // indexLevelSetup from this application's LevelSetups.
            this.levelLineApplication = levelLineApplication;
            this.indexLevelSetup = indexLevelSetup;
            this.indexLevelObservation = indexLevelObservation;
        }

        /// <summary>
        /// A row of a single level run: the observation index locates it in the run's measurements.
        /// </summary>
        protected LevelBookingSheetGridViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Model.IMetadataProvider domainObject,
            Alrinor.Sprout.Dom.Features.EntityRepresentation representation,
            ILevelMeasureApplication levelMeasureApplication,
            int indexLevelObservation)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)domainObject, representation, null, DateTime.MinValue)
        {
            // This constructor leaves levelLineApplication null and indexLevelSetup at 0.
            // SetLevelMeasurement still passes LevelLineApplication to GetLevelStaffCorrection,
            // and SetLevelTarget reads both values.
            this.levelMeasureApplication = levelMeasureApplication;
            this.indexLevelObservation = indexLevelObservation;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each protected setter in this class follows the same pattern. Assigning an equal value
        /// returns early; otherwise the field is replaced, and nothing else happens in this class.
        /// </summary>
        public bool ApplyEarthCurvatureCorrection
        {
            get { return this.applyEarthCurvatureCorrection; }
            protected set
            {
                if (Equals(value, this.applyEarthCurvatureCorrection))
                {
                    return;
                }

                this.applyEarthCurvatureCorrection = value;
            }
        }

        public string ApplyEarthCurvatureCorrectionInfo
        {
            get { return this.applyEarthCurvatureCorrectionInfo; }
            protected set
            {
                if (Equals(value, this.applyEarthCurvatureCorrectionInfo))
                {
                    return;
                }

                this.applyEarthCurvatureCorrectionInfo = value;
            }
        }

        public double Azimuth
        {
            get { return this.azimuth; }
            protected set
            {
                // Equals on boxed doubles treats NaN as equal to NaN, so writing NaN over a reset
                // value takes the early return.
                if (Equals(value, this.azimuth))
                {
                    return;
                }

                this.azimuth = value;
            }
        }

        public double Backsight
        {
            get { return this.backsight; }
            protected set
            {
                if (Equals(value, this.backsight))
                {
                    return;
                }

                this.backsight = value;
            }
        }

        public double CalibrationTemperature
        {
            get { return this.calibrationTemperature; }
            protected set
            {
                if (Equals(value, this.calibrationTemperature))
                {
                    return;
                }

                this.calibrationTemperature = value;
            }
        }

        /// <summary>
        /// This returns the time copied from the measurement, not the DateTime.MinValue passed to
        /// the base constructor. Reset sets it back to MinValue.
        /// </summary>
        public override DateTime DateTime
        {
            get { return this.dateTime; }
        }

        /// <summary>
        /// This property has no setter. SetLevelMeasurement writes the field directly, and Reset
        /// empties it.
        /// </summary>
        public string Description
        {
            get { return this.description; }
        }

        public double Distance
        {
            get { return this.distance; }
            protected set
            {
                if (Equals(value, this.distance))
                {
                    return;
                }

                this.distance = value;
            }
        }

        public double DistanceBalance
        {
            get { return this.distanceBalance; }
            protected set
            {
                if (Equals(value, this.distanceBalance))
                {
                    return;
                }

                this.distanceBalance = value;
            }
        }

        public double ExpansionCoefficient
        {
            get { return this.expansionCoefficient; }
            protected set
            {
                if (Equals(value, this.expansionCoefficient))
                {
                    return;
                }

                this.expansionCoefficient = value;
            }
        }

        public double Fall
        {
            get { return this.fall; }
            protected set
            {
                if (Equals(value, this.fall))
                {
                    return;
                }

                this.fall = value;
            }
        }

        /// <summary>
        /// The getter reads the lazy position only when one was assigned. The first read runs the
        /// delegate that builds ExtendedPosition from the technical point and the document
        /// perspective.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                // Copying the field to a local means the null check and the Value read use the
                // same instance, even if a reload replaces the field.
                var extendedPositionValue = this.extendedPosition;
                if (extendedPositionValue == null)
                {
                    return double.NaN;
                }

                return extendedPositionValue.Value.FirstValue;
            }
        }

        public double Foresight
        {
            get { return this.foresight; }
            protected set
            {
                if (Equals(value, this.foresight))
                {
                    return;
                }

                this.foresight = value;
            }
        }

        public double HeightDifference
        {
            get { return this.heightDifference; }
            protected set
            {
                if (Equals(value, this.heightDifference))
                {
                    return;
                }

                this.heightDifference = value;
            }
        }

        /// <summary>
        /// The indexes locate the row within the level line and are never changed after
        /// construction.
        /// </summary>
        public int IndexLevelObservation => this.indexLevelObservation;

        public int IndexLevelSetup => this.indexLevelSetup;

        public double Intermediate
        {
            get { return this.intermediate; }
            protected set
            {
                if (Equals(value, this.intermediate))
                {
                    return;
                }

                this.intermediate = value;
            }
        }

        /// <summary>
        /// IsActive and IsTurningPoint are the only properties here with public setters, so the
        /// grid can write them directly.
        /// </summary>
        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                if (Equals(value, this.isActive))
                {
                    return;
                }

                this.isActive = value;
            }
        }

        /// <summary>
        /// Neither Reset nor either loader in this class assigns IsTurningPoint, so it keeps
        /// whatever value was last written to it.
        /// </summary>
        public bool IsTurningPoint
        {
            get { return this.isTurningPoint; }
            set
            {
                if (Equals(value, this.isTurningPoint))
                {
                    return;
                }

                this.isTurningPoint = value;
            }
        }

        /// <summary>
        /// Returns the translated kind through the FastLazy. After Reset the field holds
        /// FastLazy.Empty.
        /// </summary>
        public string Kind
        {
            get { return this.kind.Value; }
        }

        public ILevelLineApplication LevelLineApplication
        {
            get { return this.levelLineApplication; }
        }

        public ILevelMeasureApplication LevelMeasureApplication
        {
            get { return this.levelMeasureApplication; }
        }

        public double MeanStandardDeviation
        {
            get { return this.meanStandardDeviation; }
            protected set
            {
                if (Equals(value, this.meanStandardDeviation))
                {
                    return;
                }

                this.meanStandardDeviation = value;
            }
        }

        /// <summary>
        /// Returns the translated measure mode, which SetLevelMeasurement builds from the
        /// measurement's Mode.
        /// </summary>
        public string MeasureMode
        {
            get { return this.measureMode.Value; }
        }

        /// <summary>
        /// The count is stored as a double so that an absent count can be held as NaN. The setter
        /// uses the inverted form of the same equality guard.
        /// </summary>
        public double NumberOfMeasurements
        {
            get { return this.numberOfMeasurements; }
            protected set
            {
                if (!Equals(value, this.numberOfMeasurements))
                {
                    this.numberOfMeasurements = value;
                }
            }
        }

        public string PointId
        {
            get { return this.pointId; }
            protected set
            {
                if (Equals(value, this.pointId))
                {
                    return;
                }

                this.pointId = value;
            }
        }

        public double Rise
        {
            get { return this.rise; }
            protected set
            {
                if (Equals(value, this.rise))
                {
                    return;
                }

                this.rise = value;
            }
        }

        /// <summary>
        /// As with FirstOrdinate, this returns NaN when no position was assigned; otherwise it
        /// reads the second value of the lazily built position.
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                var extendedPositionValue = this.extendedPosition;
                if (extendedPositionValue == null)
                {
                    return double.NaN;
                }

                return extendedPositionValue.Value.SecondValue;
            }
        }

        public double SequentialHeightDifference
        {
            get { return this.sequentialHeightDifference; }
            protected set
            {
                if (Equals(value, this.sequentialHeightDifference))
                {
                    return;
                }

                this.sequentialHeightDifference = value;
            }
        }

        /// <summary>
        /// The three setout values have no setters. SetLevelMeasurement writes their fields after
        /// turning NaN or near-zero deltas into NaN.
        /// </summary>
        public double SetoutResultHeight
        {
            get { return this.setoutResultHeight; }
        }

        public double SetoutResultHeightDifference
        {
            get { return this.setoutResultHeightDifference; }
        }

        public double SetoutResultDistance
        {
            get { return this.setoutResultDistance; }
        }

        public double Spread
        {
            get { return this.spread; }
            protected set
            {
                if (Equals(value, this.spread))
                {
                    return;
                }

                this.spread = value;
            }
        }

        public double StandardDeviation
        {
            get { return this.standardDeviation; }
            protected set
            {
                if (Equals(value, this.standardDeviation))
                {
                    return;
                }

                this.standardDeviation = value;
            }
        }

        /// <summary>
        /// Filled by SetLevelTarget only when the line's method has multiple sights; otherwise the
        /// value stays NaN from Reset.
        /// </summary>
        public double StationBacksigthsDifference
        {
            get { return this.stationBacksigthsDifference; }
            protected set
            {
                if (Equals(value, this.stationBacksigthsDifference))
                {
                    return;
                }

                this.stationBacksigthsDifference = value;
            }
        }

        public double StationDifference
        {
            get { return this.stationDifference; }
            protected set
            {
                if (Equals(value, this.stationDifference))
                {
                    return;
                }

                this.stationDifference = value;
            }
        }

        public double StationForesightsDifference
        {
            get { return this.stationForesightsDifference; }
            protected set
            {
                if (Equals(value, this.stationForesightsDifference))
                {
                    return;
                }

                this.stationForesightsDifference = value;
            }
        }

        public double Temperature
        {
            get { return this.temperature; }
            protected set
            {
                if (Equals(value, this.temperature))
                {
                    return;
                }

                this.temperature = value;
            }
        }

        /// <summary>
        /// Returns NaN without a position; otherwise returns the third value of the lazily built
        /// position.
        /// </summary>
        public double ThirdOrdinate
        {
            get
            {
                var extendedPositionValue = this.extendedPosition;
                if (extendedPositionValue == null)
                {
                    return double.NaN;
                }

                return extendedPositionValue.Value.ThirdValue;
            }
        }

        /// <summary>
        /// TotalDistance, TotalDistanceBalance and DistanceBalance come from the setup result in
        /// SetLevelTarget whenever that result exists.
        /// </summary>
        public double TotalDistance
        {
            get { return this.totalDistance; }
            protected set
            {
                if (Equals(value, this.totalDistance))
                {
                    return;
                }

                this.totalDistance = value;
            }
        }

        public double TotalDistanceBalance
        {
            get { return this.totalDistanceBalance; }
            protected set
            {
                if (Equals(value, this.totalDistanceBalance))
                {
                    return;
                }

                this.totalDistanceBalance = value;
            }
        }

        public double TotalStationDifference
        {
            get { return this.totalStationDifference; }
            protected set
            {
                if (Equals(value, this.totalStationDifference))
                {
                    return;
                }

                this.totalStationDifference = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns every column to its empty state before a reload, so a reused row shows nothing
        /// from the previous measurement or target. Strings become empty, numbers become NaN, the
        /// lazy texts become FastLazy.Empty and the position becomes null. The fields are written
        /// directly, bypassing the setters' guards.
        /// </summary>
        protected override void Reset()
        {
            this.applyEarthCurvatureCorrection = false;
            this.applyEarthCurvatureCorrectionInfo = string.Empty;
            this.isActive = false;
            this.pointId = string.Empty;
            this.dateTime = DateTime.MinValue;
            this.kind = FastLazy.Empty;
            this.measureMode = FastLazy.Empty;
            this.description = string.Empty;
            this.extendedPosition = null;
            this.foresight = double.NaN;
            this.backsight = double.NaN;
            this.temperature = double.NaN;
            this.calibrationTemperature = double.NaN;
            this.expansionCoefficient = double.NaN;
            this.numberOfMeasurements = double.NaN;
            this.meanStandardDeviation = double.NaN;
            this.intermediate = double.NaN;
            this.distance = double.NaN;
            this.heightDifference = double.NaN;
            this.sequentialHeightDifference = double.NaN;
            this.stationDifference = double.NaN;
            this.stationBacksigthsDifference = double.NaN;
            this.stationForesightsDifference = double.NaN;
            this.totalDistance = double.NaN;
            this.totalDistanceBalance = double.NaN;
            this.totalStationDifference = double.NaN;
            this.distanceBalance = double.NaN;
            this.setoutResultHeight = double.NaN;
            this.setoutResultHeightDifference = double.NaN;
            this.setoutResultDistance = double.NaN;
            this.standardDeviation = double.NaN;
            this.spread = double.NaN;
            this.rise = double.NaN;
            this.fall = double.NaN;
            this.azimuth = double.NaN;

            // The base class is reset last, after this class's own columns.
            base.Reset();
        }

        /// <summary>
        /// Loads the row from one level measurement in this order: Reset, the common values, a
        /// position for non-sight measurements, rise or fall, the staff reading in the column for
        /// its kind, the staff correction, text and time, and finally the setout deltas. A null
        /// measurement leaves the row fully reset.
        /// </summary>
        protected virtual void SetLevelMeasurement(ILevelMeasurement levelMeasurement)
        {
            this.Reset();

            if (levelMeasurement != null)
            {
                // The measurement is handed to the base class's SetData before the columns of this
                // class are filled.
                this.SetData((Alrinor.Sprout.Model.IDomainObject)levelMeasurement);

                // Zählerwert wird NaN, damit die Null nicht im Grid angezeigt wird. 
                this.NumberOfMeasurements = levelMeasurement.NumberOfMeasurements == 0 ? double.NaN : levelMeasurement.NumberOfMeasurements;
                this.Distance = levelMeasurement.HorizontalDistance;
                this.ApplyEarthCurvatureCorrection = levelMeasurement.ApplyEarthCurvatureCorrection;
                this.ApplyEarthCurvatureCorrectionInfo = levelMeasurement.GetApplyEarthCurvatureCorrectionInfo();
                this.IsActive = levelMeasurement.IsActive;
                // The point id is taken through the IMeasurement view of the measurement.
                this.PointId = ((IMeasurement)levelMeasurement).TargetPointId();
                // Mode and Kind are stored as lazy translations, which the MeasureMode and Kind
                // properties read through Value.
                this.measureMode = EnumTranslationProvider.GetLazyTranslation(levelMeasurement.Mode);
                this.kind = EnumTranslationProvider.GetLazyTranslation(levelMeasurement.Kind);
                this.Spread = levelMeasurement.HeightSpread;
                this.StandardDeviation = levelMeasurement.StandardDeviation;
                this.MeanStandardDeviation = levelMeasurement.MeanStandardDeviation;
                this.SequentialHeightDifference = levelMeasurement.SequentialHeightDifference;
                this.Azimuth = levelMeasurement.Azimuth;

                // Sight measurements get no position, so their ordinate columns stay NaN. Other
                // measurements get a position only when a target technical point exists.
                if (!levelMeasurement.IsSightMeasurement())
                {
                    var technicalPoint = (ITechnicalPoint)((IMeasurement)levelMeasurement).TargetTechnicalPoint();
                    if (technicalPoint != null)
                    {
                        // The delegate reads Context.DocumentContext.Perspective when it runs, not
                        // when the FastLazy is created.
                        this.extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint, this.Context.DocumentContext.Perspective));
                    }
                }

                // Splits the signed value into two non-negative columns. For example, +0.140 sets
                // Rise to 0.140 and leaves Fall NaN, while -0.250 sets Fall to 0.250. A value of 0
                // or NaN fails the test and goes to Fall as 0 or NaN.
                if (levelMeasurement.SequentialHeightDifference > 0)
                {
                    // This uses the value stored a few lines above, which equals the measurement's
                    // SequentialHeightDifference.
                    this.Rise = this.SequentialHeightDifference;
                }
                else
                {
                    this.Fall = System.Math.Abs(this.SequentialHeightDifference);
                }

                // The single staff reading goes into one of three columns according to the kind.
                // Any kind not listed leaves Backsight, Foresight and Intermediate all NaN.
                switch (levelMeasurement.Kind)
                {
                    case LevelMeasurementKind.Backsight:
                    case LevelMeasurementKind.SecondBacksight:
                        this.Backsight = levelMeasurement.StaffReading;
                        break;
                    case LevelMeasurementKind.Foresight:
                    case LevelMeasurementKind.SecondForesight:
                        this.Foresight = levelMeasurement.StaffReading;
                        break;
                    case LevelMeasurementKind.IntermediateSight:
                    case LevelMeasurementKind.IntermediateSightWithStaffboy:
                    case LevelMeasurementKind.Setout:
                        this.Intermediate = levelMeasurement.StaffReading;
                        break;
                }

                // The three correction columns are filled only when a correction is returned;
                // otherwise they keep the NaN set by Reset.
                var correction = levelMeasurement.GetLevelStaffCorrection(this.LevelLineApplication);
                if (correction != null)
                {
                    this.ExpansionCoefficient = correction.ExpansionCoefficient;
                    this.Temperature = correction.Temperature;
                    this.CalibrationTemperature = correction.CalibrationTemperature;
                }

                // These are written to the fields because Description and DateTime have no
                // setters.
                this.description = levelMeasurement.Description;
                this.dateTime = levelMeasurement.DateTime;

                // A delta is kept only when it is a number that MathPrecision.AlmostZero does not
                // treat as zero. For example, a DeltaHeight of 0.012 is shown, while 0 or NaN
                // becomes NaN and the cell stays empty.
                var setoutResult = (ILevelSetoutResult)levelMeasurement.SetoutResult;
                if (setoutResult != null)
                {
                    this.setoutResultHeight = double.IsNaN(setoutResult.DeltaHeight) || MathPrecision.AlmostZero(setoutResult.DeltaHeight) ? double.NaN : setoutResult.DeltaHeight;
                    this.setoutResultHeightDifference = double.IsNaN(setoutResult.DeltaHeightDifference) || MathPrecision.AlmostZero(setoutResult.DeltaHeightDifference) ? double.NaN : setoutResult.DeltaHeightDifference;
                    this.setoutResultDistance = double.IsNaN(setoutResult.DeltaDistance) || MathPrecision.AlmostZero(setoutResult.DeltaDistance) ? double.NaN : setoutResult.DeltaDistance;
                }
            }
        }

        /// <summary>
        /// Loads the row for a level target of a level line: Reset, SetData, a position from the
        /// line's target technical point, then the results of the setup at IndexLevelSetup. A null
        /// target leaves the row fully reset.
        /// </summary>
        protected virtual void SetLevelTarget(ILevelTarget levelTarget)
        {
            this.Reset();

            if (levelTarget == null)
            {
                return;
            }

            this.SetData((Alrinor.Sprout.Model.IDomainObject)levelTarget);

            // The technical point comes from the line application, not from the target itself.
            // When none is found, the ordinates stay NaN.
            var technicalPoint = (ITechnicalPoint)this.LevelLineApplication.TargetTechnicalPoint(levelTarget);
            if (technicalPoint != null)
            {
                this.extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint, this.Context.DocumentContext.Perspective));
            }

            // The setup is looked up before either early return, so this relies on the
            // LevelLineApplication and IndexLevelSetup given to the first constructor.
            var setup = this.LevelLineApplication.LevelSetups[this.IndexLevelSetup];
            // On the first setup a backsight row carries no station results. For example, setup 0,
            // observation 1 returns here if that measurement is a backsight, but continues if it
            // is a foresight.
            if (this.IndexLevelSetup == 0)
            {
                var measurement = setup.Measurements[this.IndexLevelObservation];

                if (measurement.IsBacksightMeasurement())
                {
                    return;
                }
            }

            // Observation 0 of any setup returns without results, so station values appear only on
            // later rows of a setup.
            if (this.IndexLevelObservation == 0)
            {
                return;
            }

            var result = setup.Result;

            // A setup without a result leaves every station column NaN.
            if (result != null)
            {
                // The backsight, foresight and station differences are copied only for methods
                // with multiple sights. For other methods these four columns keep their NaN.
                if (this.LevelLineApplication.Method.HasMultipleSights())
                {
                    this.StationBacksigthsDifference = result.StationBacksigthsDifference;
                    this.StationForesightsDifference = result.StationForesigthsDifference;
                    this.StationDifference = result.StationDifference;
                    this.TotalStationDifference = result.TotalStationDifference;
                }

                // The distance balance and the running totals are copied for every method whenever
                // a result exists.
                this.DistanceBalance = result.StationDistanceBalance;
                this.TotalDistanceBalance = result.TotalDistanceBalance;
                this.TotalDistance = result.TotalDistance;
            }
        }
    }
}
