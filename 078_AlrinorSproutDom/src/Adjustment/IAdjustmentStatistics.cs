namespace Alrinor.Sprout.Dom.Adjustment

{
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAdjustmentStatistics"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AdjustmentStatisticsMetadata))]
public interface IAdjustmentStatistics : IMetadataProvider, IEquatable<IAdjustmentStatistics>
{
        /// <summary>
        /// The number of computed iterations
        /// </summary>
        long NumberOfComputedIterations { get; set; }

        /// <summary>
        /// Max coordinate correction of last iteration
        /// </summary>
        double MaxCoordinateCorrectionOfLastIteration { get; set; }
        long NumberOfKnownStations { get; set; }
        long NumberOfUnknownStations { get; set; }
        long NumberOfStationsTotal { get; set; }
        long NumberOfDirectionObservations { get; set; }
        long NumberOfDistanceObservations { get; set; }
        long NumberOfLevelledHeightDifferenceObservations { get; set; }
        long NumberOfTrigonometricHeightDifferenceObservations { get; set; }
        long NumberOfZenithAngleObservations { get; set; }
        long NumberOfGNSSCoordinateDifferencesObservations { get; set; }
        long NumberOfCoordinateObservations { get; set; }
        long NumberOfObservationsTotal { get; set; }
        long NumberOfUnknownCoordinates { get; set; }
        long NumberOfUnknownOrientations { get; set; }
        long NumberOfUnknownScaleFactors { get; set; }
        long NumberOfUnknownRefractionCoefficients { get; set; }

        /// <summary>
        /// The number of unknown GNSS transformation parameters (scale and rotation only)
        /// </summary>
        long NumberOfUnknownGNSSTransformationParameters { get; set; }

        /// <summary>
        /// The number of unknown additional transformation parameters
        /// </summary>
        long NumberOfUnknownAdditionalTransformationParameters { get; set; }
        long NumberOfUnknownsTotal { get; set; }

        /// <summary>
        /// The number of inner constraints
        /// </summary>
        long NumberOfInnerConstraints { get; set; }

        /// <summary>
        /// Degree of freedom
        /// </summary>
        long DegreeOfFreedom { get; set; }
        double FTestValue { get; set; }
        double WTestLimit { get; set; }
        double TTest2DLimit { get; set; }
        double TTest3DLimit { get; set; }
        double FTestLimit { get; set; }
        double FTestMultiDimensional { get; set; }
        double ChiSquareLowerLimit { get; set; }
        double ChiSquareUpperLimit { get; set; }
        double LevelOfConfidence1DScaleFactor { get; set; }
        double LevelOfConfidence2DScaleFactor { get; set; }
}
}
