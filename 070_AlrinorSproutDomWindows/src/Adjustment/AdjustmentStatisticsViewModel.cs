using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <summary>
    /// Wrapper class for <see cref="Dom.Adjustment.AdjustmentStatistics" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AdjustmentStatisticsMetadata))]
    public class AdjustmentStatisticsViewModel : SproutDomainViewModel, IAdjustmentStatistics
    {
        #region Fields
        private Int64 numberOfComputedIterations;
        private Double maxCoordinateCorrectionOfLastIteration;
        private Int64 numberOfKnownStations;
        private Int64 numberOfUnknownStations;
        private Int64 numberOfStationsTotal;
        private Int64 numberOfDirectionObservations;
        private Int64 numberOfDistanceObservations;
        private Int64 numberOfLevelledHeightDifferenceObservations;
        private Int64 numberOfTrigonometricHeightDifferenceObservations;
        private Int64 numberOfZenithAngleObservations;
        private Int64 numberOfGNSSCoordinateDifferencesObservations;
        private Int64 numberOfCoordinateObservations;
        private Int64 numberOfObservationsTotal;
        private Int64 numberOfUnknownCoordinates;
        private Int64 numberOfUnknownOrientations;
        private Int64 numberOfUnknownScaleFactors;
        private Int64 numberOfUnknownRefractionCoefficients;
        private Int64 numberOfUnknownGNSSTransformationParameters;
        private Int64 numberOfUnknownAdditionalTransformationParameters;
        private Int64 numberOfUnknownsTotal;
        private Int64 numberOfInnerConstraints;
        private Int64 degreeOfFreedom;
        private Double fTestValue;
        private Double wTestLimit;
        private Double tTest2DLimit;
        private Double tTest3DLimit;
        private Double fTestLimit;
        private Double fTestMultiDimensional;
        private Double chiSquareLowerLimit;
        private Double chiSquareUpperLimit;
        private Double levelOfConfidence1DScaleFactor;
        private Double levelOfConfidence2DScaleFactor;
        #endregion Fields

        #region Constructor(s)
        /// <summary>Initializes a new instance of the <see cref="AdjustmentStatisticsViewModel"/> class.</summary>
        /// <param name="boxedObject">The <see cref="Dom.Adjustment.AdjustmentStatistics" /> instance to be wrapped.</param>
        public AdjustmentStatisticsViewModel(AdjustmentStatistics boxedObject)
            : this()
        {
            #region Contract
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            #endregion Contract
            BoxedObject = boxedObject;
        }
        /// <summary>
        /// Constructor used for cloning.
        /// </summary>
        protected AdjustmentStatisticsViewModel() : base()
        {
            maxCoordinateCorrectionOfLastIteration = Double.NaN;
            degreeOfFreedom = -1;
            fTestValue = Double.NaN;
            wTestLimit = Double.NaN;
            tTest2DLimit = Double.NaN;
            tTest3DLimit = Double.NaN;
            fTestLimit = Double.NaN;
            fTestMultiDimensional = Double.NaN;
            chiSquareLowerLimit = Double.NaN;
            chiSquareUpperLimit = Double.NaN;
            levelOfConfidence1DScaleFactor = 1d;
            levelOfConfidence2DScaleFactor = 1d;
        }
        #endregion Constructor(s)

        #region Properties
        /// <summary>Sets and gets the NumberOfComputed Iterations.</summary>
        public Int64 NumberOfComputedIterations
        {
            get { return numberOfComputedIterations; }
            set
            {
                if (!value.Equals(numberOfComputedIterations))
                {
                    numberOfComputedIterations = value;
                    RaisePropertyChangedEvent("NumberOfComputedIterations");
                }
            }
        }
        /// <summary>Sets and gets the Max Coordinate Correction of the last iteration.</summary>
        public Double MaxCoordinateCorrectionOfLastIteration
        {
            get { return maxCoordinateCorrectionOfLastIteration; }
            set
            {
                if (!Equals(value, maxCoordinateCorrectionOfLastIteration))
                {
                    maxCoordinateCorrectionOfLastIteration = value;
                    RaisePropertyChangedEvent("MaxCoordinateCorrectionOfLastIteration");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfKnownStations.</summary>
        public Int64 NumberOfKnownStations
        {
            get { return numberOfKnownStations; }
            set
            {
                if (!value.Equals(numberOfKnownStations))
                {
                    numberOfKnownStations = value;
                    RaisePropertyChangedEvent("NumberOfKnownStations");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownStations.</summary>
        public Int64 NumberOfUnknownStations
        {
            get { return numberOfUnknownStations; }
            set
            {
                if (Equals(value, numberOfUnknownStations))
                    return;
                numberOfUnknownStations = value;
                RaisePropertyChangedEvent("NumberOfUnknownStations");
            }
        }
        /// <summary>Sets and gets the NumberOfStationsTotal.</summary>
        public Int64 NumberOfStationsTotal
        {
            get { return numberOfStationsTotal; }
            set
            {
                if (Equals(value, numberOfStationsTotal))
                    return;
                numberOfStationsTotal = value;
                RaisePropertyChangedEvent("NumberOfStationsTotal");
            }
        }
        /// <summary>Sets and gets the NumberOfDirectionObservations.</summary>
        public Int64 NumberOfDirectionObservations
        {
            get { return numberOfDirectionObservations; }
            set
            {
                if (!value.Equals(numberOfDirectionObservations))
                {
                    numberOfDirectionObservations = value;
                    RaisePropertyChangedEvent("NumberOfDirectionObservations");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfDistanceObservations.</summary>
        public Int64 NumberOfDistanceObservations
        {
            get { return numberOfDistanceObservations; }
            set
            {
                if (!Equals(value, numberOfDistanceObservations))
                {
                    numberOfDistanceObservations = value;
                    RaisePropertyChangedEvent("NumberOfDistanceObservations");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfLevelledHeightDifferenceObservations.</summary>
        public Int64 NumberOfLevelledHeightDifferenceObservations
        {
            get { return numberOfLevelledHeightDifferenceObservations; }
            set
            {
                if (!Equals(value, numberOfLevelledHeightDifferenceObservations))
                {
                    numberOfLevelledHeightDifferenceObservations = value;
                    RaisePropertyChangedEvent("NumberOfLevelledHeightDifferenceObservations");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfTrigonometricHeightDifferenceObservations.</summary>
        public Int64 NumberOfTrigonometricHeightDifferenceObservations
        {
            get { return numberOfTrigonometricHeightDifferenceObservations; }
            set
            {
                if (Equals(value, numberOfTrigonometricHeightDifferenceObservations))
                    return;
                numberOfTrigonometricHeightDifferenceObservations = value;
                RaisePropertyChangedEvent("NumberOfTrigonometricHeightDifferenceObservations");
            }
        }
        /// <summary>Sets and gets the NumberOfZenithAngleObservations.</summary>
        public Int64 NumberOfZenithAngleObservations
        {
            get { return numberOfZenithAngleObservations; }
            set
            {
                if (!Equals(value, numberOfZenithAngleObservations))
                {
                    numberOfZenithAngleObservations = value;
                    RaisePropertyChangedEvent("NumberOfZenithAngleObservations");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfGNSSCoordinateDifferencesObservations.</summary>
        public long NumberOfGNSSCoordinateDifferencesObservations
        {
            get { return numberOfGNSSCoordinateDifferencesObservations; }
            set
            {
                if (Equals(value, numberOfGNSSCoordinateDifferencesObservations))
                    return;
                numberOfGNSSCoordinateDifferencesObservations = value;
                RaisePropertyChangedEvent("NumberOfGNSSCoordinateDifferencesObservations");
            }
        }
        /// <summary>Sets and gets the NumberOfCoordinateObservations.</summary>
        public Int64 NumberOfCoordinateObservations
        {
            get { return numberOfCoordinateObservations; }
            set
            {
                if (Equals(value, numberOfCoordinateObservations))
                    return;
                numberOfCoordinateObservations = value;
                RaisePropertyChangedEvent("NumberOfCoordinateObservations");
            }    
        }
        /// <summary>Sets and gets the NumberOfObservationsTotal.</summary>
        public Int64 NumberOfObservationsTotal
        {
            get { return numberOfObservationsTotal; }
            set
            {
                if (Equals(value, numberOfObservationsTotal))
                    return;
                numberOfObservationsTotal = value;
                RaisePropertyChangedEvent("NumberOfObservationsTotal");
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownCoordinates.</summary>
        public Int64 NumberOfUnknownCoordinates
        {
            get { return numberOfUnknownCoordinates; }
            set
            {
                if (!Equals(value, numberOfUnknownCoordinates))
                {
                    numberOfUnknownCoordinates = value;
                    RaisePropertyChangedEvent("NumberOfUnknownCoordinates");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownOrientations.</summary>
        public Int64 NumberOfUnknownOrientations
        {
            get { return numberOfUnknownOrientations; }
            set
            {
                if (Equals(value, numberOfUnknownOrientations))
                    return;
                numberOfUnknownOrientations = value;
                RaisePropertyChangedEvent("NumberOfUnknownOrientations");
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownScaleFactors.</summary>
        public Int64 NumberOfUnknownScaleFactors
        {
            get { return numberOfUnknownScaleFactors; }
            set
            {
                if (Equals(value, numberOfUnknownScaleFactors))
                    return;
                numberOfUnknownScaleFactors = value;
                RaisePropertyChangedEvent("NumberOfUnknownScaleFactors");
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownRefractionCoefficients.</summary>
        public Int64 NumberOfUnknownRefractionCoefficients
        {
            get { return numberOfUnknownRefractionCoefficients; }
            set
            {
                if (!Equals(value, numberOfUnknownRefractionCoefficients))
                {
                    numberOfUnknownRefractionCoefficients = value;
                    RaisePropertyChangedEvent("NumberOfUnknownRefractionCoefficients");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownGNSSTransformationParameters.</summary>
        public Int64 NumberOfUnknownGNSSTransformationParameters
        {
            get { return numberOfUnknownGNSSTransformationParameters; }
            set
            {
                if (!Equals(value, numberOfUnknownGNSSTransformationParameters))
                {
                    numberOfUnknownGNSSTransformationParameters = value;
                    RaisePropertyChangedEvent("NumberOfUnknownGNSSTransformationParameters");
                }
            }
        }
        /// <summary>Sets and gets the numberOfUnknownAdditionalTransformationParameters.</summary>
        public Int64 NumberOfUnknownAdditionalTransformationParameters
        {
            get { return numberOfUnknownAdditionalTransformationParameters; }
            set
            {
                if (!Equals(value, numberOfUnknownAdditionalTransformationParameters))
                {
                    numberOfUnknownAdditionalTransformationParameters = value;
                    RaisePropertyChangedEvent("NumberOfUnknownAdditionalTransformationParameters");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfUnknownsTotal.</summary>
        public Int64 NumberOfUnknownsTotal
        {
            get { return numberOfUnknownsTotal; }
            set
            {
                if (!Equals(value, numberOfUnknownsTotal))
                {
                    numberOfUnknownsTotal = value;
                    RaisePropertyChangedEvent("NumberOfUnknownsTotal");
                }
            }
        }
        /// <summary>Sets and gets the NumberOfInnerConstraints.</summary>
        public Int64 NumberOfInnerConstraints
        {
            get { return numberOfInnerConstraints; }
            set
            {
                if (Equals(value, numberOfInnerConstraints))
                    return;
                numberOfInnerConstraints = value;
                    RaisePropertyChangedEvent("NumberOfInnerConstraints");
            }
        }
        /// <summary>Sets and gets the Degree Of Freedom.</summary>
        public Int64 DegreeOfFreedom
        {
            get { return degreeOfFreedom; }
            set
            {
                if (!value.Equals(degreeOfFreedom))
                {
                    degreeOfFreedom = value;
                    RaisePropertyChangedEvent("DegreeOfFreedom");
                }
            }
        }
        /// <summary>Sets and gets the Fdistribution Test Result.</summary>
        public Double FTestValue
        {
            get { return fTestValue; }
            set
            {
                if (!Equals(value, fTestValue))
                {
                    fTestValue = value;
                    RaisePropertyChangedEvent("FTestValue");
                }
            }
        }
        /// <summary>Sets and gets the W test limit.</summary>
        public Double WTestLimit
        {
            get { return wTestLimit; }
            set
            {
                if (!value.Equals(wTestLimit))
                {
                    wTestLimit = value;
                    RaisePropertyChangedEvent("WTestLimit");
                }
            }
        }
        /// <summary>Sets and gets the t-test limit for 2D plane.</summary>
        public Double TTest2DLimit
        {
            get { return tTest2DLimit; }
            set
            {
                if (Equals(value, tTest2DLimit))
                    return;
                tTest2DLimit = value;
                RaisePropertyChangedEvent("TTest2DLimit");
            }
        }
        /// <summary>Sets and gets the t-test limit for 3D space.</summary>
        public Double TTest3DLimit
        {
            get { return tTest3DLimit; }
            set
            {
                if (!Equals(value, tTest3DLimit))
                {
                    tTest3DLimit = value;
                    RaisePropertyChangedEvent("TTest3DLimit");
                }
            }
        }
        /// <summary>Sets and gets the F-Test limit.</summary>
        public Double FTestLimit
        {
            get { return fTestLimit; }
            set
            {
                if (!Equals(value, fTestLimit))
                {
                    fTestLimit = value;
                    RaisePropertyChangedEvent("FTestLimit");
                }
            }
        }
        /// <summary>Sets and gets the F-Test Multi-Dimensional.</summary>
        public Double FTestMultiDimensional
        {
            get { return fTestMultiDimensional; }
            set
            {
                if (Equals(value, fTestMultiDimensional))
                    return;
                fTestMultiDimensional = value;
                RaisePropertyChangedEvent("FTestMultiDimensional");
            }
        }
        /// <summary>Sets and gets the Chi square lower limit.</summary>
        public Double ChiSquareLowerLimit
        {
            get { return chiSquareLowerLimit; }
            set
            {
                if (Equals(value, chiSquareLowerLimit))
                    return;
                chiSquareLowerLimit = value;
                RaisePropertyChangedEvent("ChiSquareLowerLimit");
            }
        }
        /// <summary>Sets and gets the chi square upper limit.</summary>
        public Double ChiSquareUpperLimit
        {
            get { return chiSquareUpperLimit; }
            set
            {
                if (Equals(value, chiSquareUpperLimit))
                    return;
                chiSquareUpperLimit = value;
                RaisePropertyChangedEvent("ChiSquareUpperLimit");
            }
        }
        /// <summary>Sets and gets the level of confidence for the scale factor (1 dimensional).</summary>
        public Double LevelOfConfidence1DScaleFactor
        {
            get { return levelOfConfidence1DScaleFactor; }
            set
            {
                if (!Equals(value, levelOfConfidence1DScaleFactor))
                {
                    levelOfConfidence1DScaleFactor = value;
                    RaisePropertyChangedEvent("LevelOfConfidence1DScaleFactor");
                }
            }
        }
        /// <summary>Sets and gets the level of confidence for the scale factor (2 dimensional).</summary>
        public Double LevelOfConfidence2DScaleFactor
        {
            get { return levelOfConfidence2DScaleFactor; }
            set
            {
                if (!Equals(value, levelOfConfidence2DScaleFactor))
                {
                    levelOfConfidence2DScaleFactor = value;
                    RaisePropertyChangedEvent("LevelOfConfidence2DScaleFactor");
                }
            }
        }
        #endregion Properties
        #region Business methods
        /// <summary>
        /// Determines whether the specified AdjustmentStatisticsViewModel is equal to this instance.
        /// </summary>
        /// <param name="other">The other instance of the AdjustmentStatisticsViewModel.</param>
        /// <returns>true if the value of the other parameter is the same as the value of this instance; otherwise, false.</returns>
        public bool Equals(IAdjustmentStatistics other)
        {
            return AdjustmentStatisticsMetadata.AreEqual(this, other);
        }
        #endregion Business methods
    }
}
