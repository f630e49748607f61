/*
 * Keeps a flat set of level reading values for display: sight readings, distances and their
 * balances, height differences and corrections, statistics, temperatures, text labels and a yes/no
 * in-tolerance flag beside many of the numbers. Each value sits in a private field behind a
 * property. Most setters are protected, so only this class, its other partial parts or derived
 * types fill the values in, while IsActive and IsTurningPoint can also be changed by any caller.
 * Each hand-written setter compares the incoming value with the stored one and writes only when
 * they differ. The three ordinate properties are computed on each read from ExtendedPosition, and
 * four readonly fields carry context that only a constructor can assign.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    public partial class WizardLevelBookingSheetGridViewModel : Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel
    {
        /// <summary>
        /// Backing fields have no initializers, so they hold false, 0.0 or null until code assigns
        /// them; a fresh instance therefore reports zero readings, false flags and null texts.
        /// </summary>
        private bool applyEarthCurvatureCorrection;
        private string applyEarthCurvatureCorrectionInfo;
        private double azimuth;
        private double backsight;
        private bool backsightInTolerance;
        private double calibrationTemperature;
        private double distance;
        private double distanceBalance;
        private bool distanceBalanceInTolerance;
        private double expansionCoefficient;
        private double fall;
        private double foresight;
        private bool foresightInTolerance;
        private double heightDifference;
        private double heightDifferenceCorrection;
        private bool heightErrorInTolerance;
        private double intermediate;
        private bool intermediateInTolerance;
        private bool isActive;
        private bool isTurningPoint;
        private string kind;
        private double meanStandardDeviation;
        private string measureMode;
        private double numberOfMeasurements;
        private string pointId;
        private double rise;
        private double sequentialHeightDifference;
        private double spread;
        private bool spreadInTolerance;
        private double standardDeviation;
        private double stationBacksigthsDifference;
        private bool stationBacksigthsDifferenceInTolerance;
        private double stationDifference;
        private bool stationDifferenceInTolerance;
        private double stationForesightsDifference;
        private bool stationForesightsDifferenceInTolerance;
        private double temperature;
        private double totalDistance;
        private double totalDistanceBalance;
        private double totalStationDifference;


        /// <summary>
        /// Readonly with no initializer, so only a constructor of this class can set these two
        /// indexes; otherwise they stay 0, which the getters below return unchanged.
        /// </summary>
        private readonly int indexLevelObservation;
        private readonly int indexLevelSetup;
		/// <summary>
		/// Also readonly: the application and document context references are fixed once
		/// constructed and exposed read-only through LevelLineApplication and DocumentContext.
		/// </summary>
		private readonly ILevelLineApplication levelLineApplication;
		private readonly IDocumentContext documentContext;


        public bool ApplyEarthCurvatureCorrection
        {
            get { return applyEarthCurvatureCorrection; }
            // Protected setter: outside code can read the flag, but only this class or derived
            // types can change it; an equal value returns early without touching the field.
            protected set
            {
                if (Equals(value, applyEarthCurvatureCorrection))
                {
                    return;
                }
                applyEarthCurvatureCorrection = value;
            }
        }

        public string ApplyEarthCurvatureCorrectionInfo
        {
            get { return applyEarthCurvatureCorrectionInfo; }
            protected set
            {
                if (Equals(value, applyEarthCurvatureCorrectionInfo))
                {
                    return;
                }
                applyEarthCurvatureCorrectionInfo = value;
            }
        }
        public double Azimuth
        {
            get { return azimuth; }
            protected set
            {
                // object.Equals boxes both doubles and defers to Double.Equals, which counts NaN
                // as equal to NaN, so writing NaN over NaN is skipped; 0.0 and -0.0 also compare
                // equal, so setting -0.0 over 0.0 keeps the positive zero.
                if (!object.Equals(value, this.azimuth))
                {
                    this.azimuth = value;
                }
            }
        }

        public double Backsight
        {
            get { return backsight; }
            protected set
            {
                if (!object.Equals(value, this.backsight))
                {
                    this.backsight = value;
                }
            }
        }

        public bool BacksightInTolerance
        {
            get { return backsightInTolerance; }
            protected set
            {
                if (!object.Equals(value, this.backsightInTolerance))
                {
                    this.backsightInTolerance = value;
                }
            }
        }

        /// <summary>
        /// CalibrationTemperature, Temperature and ExpansionCoefficient are stored independently;
        /// no correction is computed from them in this class.
        /// </summary>
        public double CalibrationTemperature
        {
            get { return calibrationTemperature; }
            protected set
            {
                if (Equals(value, calibrationTemperature))
                {
                    return;
                }
                calibrationTemperature = value;
            }
        }
        /// <summary>
        /// Virtual and fixed at false here, with no field behind it, so selection stays off unless
        /// a derived type overrides this getter.
        /// </summary>
        public virtual bool CanSelectTechnicalPoint
        {
            get
            {
                return false;
            }
        }

        public double Distance
        {
            get { return distance; }
            protected set
            {
                // Worked case: with distance at 12.5, setting 12.5 finds the boxed values equal
                // and skips the store, while 12.50001 is stored, since the comparison is exact and
                // applies no tolerance.
                if (!object.Equals(value , this.distance))
                {
                    this.distance = value;
                }
                
            }
        }

        public double DistanceBalance
        {
            get { return distanceBalance; }
            protected set
            {
                if (!object.Equals(value, this.distanceBalance))
                {
                    this.distanceBalance = value;
                }
            }
        }

        /// <summary>
        /// The flag is stored as given; nothing in this class checks it against DistanceBalance, so
        /// the number and its flag stay in step only through the code that sets both.
        /// </summary>
        public bool DistanceBalanceInTolerance
        {
            get { return distanceBalanceInTolerance; }
            protected set
            {
                if (!object.Equals(value, this.distanceBalanceInTolerance))
                {
                    this.distanceBalanceInTolerance = value;
                }
            }
        }

        public double ExpansionCoefficient
        {
            get { return this.expansionCoefficient; }
            protected set
            {
                if (!object.Equals(value, this.expansionCoefficient))
                {
                    this.expansionCoefficient = value;
                }
            }
        }

        /// <summary>
        /// Rise and Fall are kept in their own fields and are not derived from HeightDifference or
        /// from each other here.
        /// </summary>
        public double Fall
        {
            get { return fall; }
            protected set
            {
                if (Equals(value, fall))
                {
                    return;
                }
                fall = value;
            }
        }

        /// <summary>
        /// Computed on every read rather than cached, so it follows any later replacement of
        /// ExtendedPosition.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                // Copying the property into a local reads it once, so the null test and the value
                // read use the same object.
                var extendedPosition = this.ExtendedPosition;
                // NaN rather than 0 marks a missing position, so a row without one cannot pass for
                // a point at the origin: a null ExtendedPosition yields NaN, while a position
                // whose FirstValue is 0 yields 0.
                return extendedPosition == null ? double.NaN : extendedPosition.FirstValue;
            }
        }

        public double Foresight
        {
            get { return foresight; }
            protected set
            {
                if (!object.Equals(value, this.foresight))
                {
                    this.foresight = value;
                }
            }
        }

        public bool ForesightInTolerance
        {
            get { return foresightInTolerance; }
            protected set
            {
                if (Equals(value, foresightInTolerance))
                {
                    return;
                }
                foresightInTolerance = value;
            }
        }
        /// <summary>
        /// HeightDifference and HeightDifferenceCorrection are separate fields; nothing here adds
        /// the correction to the difference, so readers see each stored value as set.
        /// </summary>
        public double HeightDifference
        {
            get { return heightDifference; }
            protected set
            {
                if (!object.Equals(value, this.heightDifference))
                {
                    this.heightDifference = value;
                }
            }
        }

        public double HeightDifferenceCorrection
        {
            get { return heightDifferenceCorrection; }
            protected set
            {
                if (!object.Equals(value, this.heightDifferenceCorrection))
                {
                    this.heightDifferenceCorrection = value;
                }
            }
        }

        public bool HeightErrorInTolerance
        {
            get { return heightErrorInTolerance; }
            protected set
            {
                if (Equals(value, heightErrorInTolerance))
                {
                    return;
                }
                heightErrorInTolerance = value;
            }
        }

        /// <summary>
        /// Getter-only views of the readonly indexes, so the indexes cannot change after
        /// construction.
        /// </summary>
        public int IndexLevelObservation
        {
            get { return indexLevelObservation; }
        }

        public int IndexLevelSetup
        {
            get { return indexLevelSetup; }
        }
        public double Intermediate
        {
            get { return intermediate; }
            protected set
            {
                if (!object.Equals(value, this.intermediate))
                {
                    this.intermediate = value;
                }
            }
        }

        public bool IntermediateInTolerance
        {
            get { return intermediateInTolerance; }
            protected set
            {
                if (Equals(value, intermediateInTolerance))
                {
                    return;
                }
                intermediateInTolerance = value;
            }
        }

        /// <summary>
        /// Public setter, unlike the readings, so any caller can switch this flag; it uses the same
        /// compare-then-store test.
        /// </summary>
        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                if (!object.Equals(value, this.isActive))
                {
                    this.isActive = value;
                }
            }
        }

        /// <summary>
        /// Also publicly settable, and not tied to any sight value in this class.
        /// </summary>
        public bool IsTurningPoint
        {
            get { return isTurningPoint; }
            set
            {
                if (Equals(value, isTurningPoint))
                {
                    return;
                }
                isTurningPoint = value;
            }
        }
        public string Kind
        {
            get { return kind; }
            protected set
            {
                // For strings object.Equals compares content, so an equal text from a different
                // instance is not stored and null over null is skipped, while null over a text is
                // stored.
                if (!object.Equals(value, this.kind))
                {
                    this.kind = value;
                }
            }
        }
        /// <summary>
        /// Returns the readonly application field; it is null if no constructor assigned it.
        /// </summary>
        public ILevelLineApplication LevelLineApplication
        {
            get { return this.levelLineApplication; }
        }

        public double MeanStandardDeviation
        {
            get { return meanStandardDeviation; }
            protected set
            {
                if (!object.Equals(value, this.meanStandardDeviation))
                {
                    this.meanStandardDeviation = value;
                }
            }
        }

        public string MeasureMode
        {
            get { return measureMode; }
            protected set
            {
                if (Equals(value, measureMode))
                {
                    return;
                }
                measureMode = value;
            }
        }

        /// <summary>
        /// Held as a double although it counts measurements, so a value such as 3.0 is stored
        /// exactly as given, with no rounding.
        /// </summary>
        public double NumberOfMeasurements
        {
            get { return numberOfMeasurements; }
            protected set
            {
                if (Equals(value, numberOfMeasurements))
                {
                    return;
                }
                numberOfMeasurements = value;
            }
        }
        public string PointId
        {
            get { return pointId; }
            protected set
            {
                if (object.Equals(value, this.pointId))
                {
                    return;
                }
                this.pointId = value;
            }
        }
        public double Rise
        {
            get { return rise; }
            protected set
            {
                if (!object.Equals(value, this.rise))
                {
                    this.rise = value;
                }
            }
        }

        /// <summary>
        /// Same derivation as FirstOrdinate, reading SecondValue, with NaN when no position is set.
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                var extendedPosition = this.ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.SecondValue;
            }
        }

        public double SequentialHeightDifference
        {
            get { return sequentialHeightDifference; }
            protected set
            {
                if (!object.Equals(value, this.sequentialHeightDifference))
                {
                    this.sequentialHeightDifference = value;
                }
            }
        }

        public double Spread
        {
            get { return spread; }
            protected set
            {
                if (Equals(value, spread))
                {
                    return;
                }
                spread = value;
            }
        }

        public bool SpreadInTolerance
        {
            get { return spreadInTolerance; }
            protected set
            {
                if (Equals(value, spreadInTolerance))
                {
                    return;
                }
                spreadInTolerance = value;
            }
        }

        public double StandardDeviation
        {
            get { return standardDeviation; }
            protected set
            {
                if (!object.Equals(value, standardDeviation))
                {
                    standardDeviation = value;
                }                
            }
        }

        public double StationBacksigthsDifference
        {
            get { return stationBacksigthsDifference; }
            protected set
            {
                if (!object.Equals(value, this.stationBacksigthsDifference))
                {
                    this.stationBacksigthsDifference = value;
                }
            }
        }


        /// <summary>
        /// Stored independently of StationBacksigthsDifference; the setter only applies the
        /// equality test.
        /// </summary>
        public bool StationBacksigthsDifferenceInTolerance
        {
            get { return stationBacksigthsDifferenceInTolerance; }
            protected set
            {
                if (Equals(value, stationBacksigthsDifferenceInTolerance))
                {
                    return;
                }
                stationBacksigthsDifferenceInTolerance = value;
            }
        }

        public double StationDifference
        {
            get { return stationDifference; }
            protected set
            {
                if (!object.Equals(value, this.stationDifference))
                {
                    this.stationDifference = value;
                }
            }
        }

        public bool StationDifferenceInTolerance
        {
            get { return stationDifferenceInTolerance; }
            protected set
            {
                if (Equals(value, stationDifferenceInTolerance))
                {
                    return;
                }
                stationDifferenceInTolerance = value;
            }
        }

        public double StationForesightsDifference
        {
            get { return stationForesightsDifference; }
            protected set
            {
                if (!object.Equals(value, this.stationForesightsDifference))
                {
                    this.stationForesightsDifference = value;
                }
            }
        }
        
        public bool StationForesightsDifferenceInTolerance
        {
            get { return stationForesightsDifferenceInTolerance; }
            protected set
            {
                if (Equals(value, stationForesightsDifferenceInTolerance))
                {
                    return;
                }
                stationForesightsDifferenceInTolerance = value;
            }
        }

        public double Temperature
        {
            get { return temperature; }
            protected set
            {
                if (!object.Equals(value, this.temperature))
                {
                    this.temperature = value;
                }
            }
        }

        /// <summary>
        /// All three ordinates read the same property, so clearing ExtendedPosition turns all of
        /// them into NaN together.
        /// </summary>
        public double ThirdOrdinate
        {
            get
            {
                var extendedPosition = this.ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.ThirdValue;
            }
        }

        /// <summary>
        /// Not summed from Distance here; it holds whatever value the setting code passes in, and
        /// the same goes for the other totals below.
        /// </summary>
        public double TotalDistance
        {
            get { return totalDistance; }
            protected set
            {
                if (Equals(value, totalDistance))
                {
                    return;
                }
                totalDistance = value;
            }
        }


        public double TotalDistanceBalance
        {
            get { return totalDistanceBalance; }
            protected set
            {
                if (Equals(value, totalDistanceBalance))
                {
                    return;
                }
                totalDistanceBalance = value;
            }
        }


        public double TotalStationDifference
        {
            get { return totalStationDifference; }
            protected set
            {
                if (Equals(value, totalStationDifference))
                {
                    return;
                }
                totalStationDifference = value;
            }
        }

        /// <summary>
        /// protected internal makes the context visible to derived types and to any code in the
        /// same assembly, but not to other callers.
        /// </summary>
        protected internal IDocumentContext DocumentContext
        {
            get { return this.documentContext; }
        }

        /// <summary>
        /// Unlike the hand-written properties, this auto-property's setter has no equality check,
        /// and it is the only source for the three ordinate getters; setting it to null makes all
        /// three return NaN.
        /// </summary>
        protected internal ExtendedPosition ExtendedPosition { get; set; }
    }
}
