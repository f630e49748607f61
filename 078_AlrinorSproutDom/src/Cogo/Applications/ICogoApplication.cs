using PropertyChanged;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    using MetadataType = Cogo.Applications.CogoApplicationMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICogoApplication : IApplication, IEquatable<IApplication>, IEquatable<ICogoApplication>
    {
        /// <summary>
        /// Application source.
        /// </summary>
        CogoApplicationSource ApplicationSource
        {
            get;
            set;
        }
        /// <summary>
        /// The parameters that belong to the cogo calculation.
        /// </summary>
        ICogoParameter Parameter
        {
            get;
            set;
        }
        /// <summary>
        /// The results that belong to the cogo calculation.
        /// </summary> 
        List<ICogoResult> Results
        {
            get;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoCurveCalculationParameterMetadata))]
    public interface ICogoCurveCalculationParameter : ICogoCalculationParameter, IEquatable<ICogoCurveCalculationParameter>
    {
        /// <summary>
        /// The type of parameter
        /// </summary>
        CogoCurveCalculationMethod Method
        {
            get;
            set;
        }
        ICurve Curve
        {
            get;
            set;
        }
        IPoint3 Point
        {
            get;
            set;
        }
        /// <summary>
        /// The distance of type double for calculation
        /// </summary>
        double Distance
        {
            get;
            set;
        }
        /// <summary>
        /// The offset of type double for calculation
        /// </summary>
        double Offset
        {
            get;
            set;
        }
        double DeltaAngle
        {
            get;
            set;
        }
        /// <summary>
        /// The curve length to be segmented
        /// </summary>
        double SegmentLength
        {
            get;
            set;
        }
        /// <summary>
        /// The curve segmentation kind
        /// </summary>
        CogoCurveSegmentationKind CurveSegmentationKind
        {
            get;
            set;
        }
        int NumberOfSegments
        {
            get;
            set;
        }

    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoCalculationParameterMetadata))]
    public interface ICogoCalculationParameter : ICogoParameter, IEquatable<ICogoParameter>, IEquatable<ICogoCalculationParameter>
    {
        /// <summary>
        /// Definition of height calculation.
        /// </summary>
        CogoHeightCalculationKind HeightCalculationKind { get; set; }
        /// <summary>
        /// Height.
        /// </summary>
        IPoint3 HeightPoint1 { get; set; }
        /// <summary>
        /// Height.
        /// </summary>
        IPoint3 HeightPoint2 { get; set; }
        /// <summary>
        /// Height difference to point 1.
        /// </summary>
        double HeightDifference1 { get; set; }
        /// <summary>
        /// Height difference to point 2.
        /// </summary>
        double HeightDifference2 { get; set; }
        /// <summary>
        /// Target / prism offset at Height Point 1
        /// </summary>
        double HeightOffset1 { get; set; }
        /// <summary>
        /// Target / prism offset at Height Point 2
        /// </summary>
        double HeightOffset2 { get; set; }
        /// <summary>
        /// Slope distance. Used if TS available.
        /// </summary>
        double SlopeDistance1 { get; set; }
        /// <summary>
        /// Slope distance. Used if TS available.
        /// </summary>
        double SlopeDistance2 { get; set; }
        /// <summary>
        /// Elevation angle / Zenith angle.	 Used if TS available.
        /// </summary>
        double ElevationAngle1 { get; set; }
        /// <summary>
        /// Elevation angle / Zenith angle.	 Used if TS available.
        /// </summary>
        double ElevationAngle2 { get; set; }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoArcCalculationParameterMetadata))]
    public interface ICogoArcCalculationParameter : ICogoCurveCalculationParameter, IEquatable<ICogoArcCalculationParameter>
    {
        CogoArcConstructionKind ArcConstructionKind
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoCurveCalculationResultMetadata))]
    public interface ICogoCurveCalculationResult : ICogoPointResult, IEquatable<ICogoCurveCalculationResult>
    {
        /// <summary>
        /// distance from start to point on curve.
        /// </summary>
        double DistanceAlong
        {
            get;
            set;
        }
        /// <summary>
        /// distance from point on curve to calculated point.
        /// </summary>
        double Offset
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoForwardIntersectionParameterMetadata))]
    public interface ICogoForwardIntersectionParameter : ICogoParameter, IEquatable<ICogoForwardIntersectionParameter>
    {
        /// <summary>
        /// Definition of height calculation.
        /// </summary>
        CogoHeightCalculationKind HeightCalculationKind
        {
            get;
            set;
        }
        /// <summary>
        /// List of measurements.
        /// </summary>
        List<IMeasurement> Measurements { get; }
        /// <summary>
        /// List of flags whether or not the measurement should be used.
        /// </summary>
        List<Dom.Tps.TPSMeasurementFlags> MeasurementFlags { get; }
    }


    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoForwardIntersectionResultMetadata))]
    public interface ICogoForwardIntersectionResult : ICogoPointResult, IEquatable<ICogoForwardIntersectionResult>
    {
        double[] AzimuthResiduals { get; set; }

        double[] HeightResiduals { get; set; }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoIntersectionParameterMetadata))]
    public interface ICogoIntersectionParameter : ICogoCalculationParameter, IEquatable<ICogoIntersectionParameter>
    {
        /// <summary>
        /// The kind of intersection method.
        /// </summary>
        CogoIntersectionMethod Method { get; set; }
        /// <summary>
        /// result selection Method
        /// </summary>
        CogoResultSelectionMethod ResultSelectionMethod { get; set; }
        IPoint3 Point1 { get; set; }
        IPoint3 Point2 { get; set; }
        IPoint3 Point3 { get; set; }
        IPoint3 Point4 { get; set; }
        double Bearing1 { get; set; }
        double Bearing2 { get; set; }
        double Distance1 { get; set; }
        double Distance2 { get; set; }
        double Offset1 { get; set; }
        double Offset2 { get; set; }
        IMeasurement Measurement1 { get; set; }
        IMeasurement Measurement2 { get; set; }
        bool ExtendLine { set; get; }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoLineSegmentCalculationParameterMetadata))]
    public interface ICogoLineSegmentCalculationParameter : ICogoCurveCalculationParameter, IEquatable<ICogoLineSegmentCalculationParameter>
    {
        CogoLineSegmentConstructionKind LineSegmentConstructionKind
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoMeasurePointToPointParameterMetadata))]
    public interface ICogoMeasurePointToPointParameter : ICogoParameter, IEquatable<ICogoMeasurePointToPointParameter>
    {
        /// <summary>
        /// Source point
        /// </summary>
        IPoint3 Point1
        {
            get;
            set;
        }
        /// <summary>
        /// Target point
        /// </summary>
        IPoint3 Point2
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoMeasurePointToPointResultMetadata))]
    public interface ICogoMeasurePointToPointResult : ICogoResult, IEquatable<ICogoMeasurePointToPointResult>
    {
        double Azimuth
        {
            get;
            set;
        }
        /// <summary>
        /// The delta easting from point P1 to point P2.
        /// </summary>
        double DeltaEasting
        {
            get;
            set;
        }
        /// <summary>
        /// The delta northing from point P1 to point P2.
        /// </summary>
        double DeltaNorthing
        {
            get;
            set;
        }
        /// <summary>
        /// The delta height from point P1 to point P2.
        /// </summary>
        double DeltaHeight
        {
            get;
            set;
        }
        /// <summary>
        /// The height kind of deltaheight.
        /// </summary>
        HeightKind HeightKind
        {
            get;
            set;
        }
        /// <summary>
        /// The slope distance from point P1 to point P2.
        /// </summary>
        double SlopeDistance
        {
            get;
            set;
        }
        /// <summary>
        /// The horizontal distance from point P1 to point P2.
        /// </summary>
        double HorizontalDistance
        {
            get;
            set;
        }
        /// <summary>
        /// The zenith angle from point P1 to point P2.
        /// </summary>
        double ZenithAngle
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoParameterMetadata))]
    public interface ICogoParameter : IMetadataProvider, IEquatable<ICogoParameter>
    {
        CogoDistanceKind DistanceKind
        {
            get;
            set;
        }
        bool UseArbitraryCoordinateSystem
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoPointResultMetadata))]
    public interface ICogoPointResult : ICogoResult, IEquatable<ICogoPointResult>
    {
        ITechnicalPoint TechnicalPoint
        {
            get;
            set;
        }
    }

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoTraverseParameterMetadata))]
    public interface ICogoTraverseParameter : ICogoCalculationParameter, IEquatable<ICogoTraverseParameter>
    {
        /// <summary>
        /// The type of parameter
        /// </summary>
        CogoTraverseMethod Method { get; set; }

        IPoint3 Point { get; set; }
        /// <summary>
        /// The backsight point of type IPoint3
        /// </summary>
        IPoint3 BacksightPoint { get; set; }
        /// <summary>
        /// The angle of type double for calculation
        /// </summary>
        double Angle { get; set; }
        /// <summary>
        /// The distance of type double for calculation
        /// </summary>
        double Distance { get; set; }
        /// <summary>
        /// The offset of type double for calculation
        /// </summary>
        double Offset { get; set; }
    }

}
