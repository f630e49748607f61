using System.CodeDom.Compiler;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using NLog;
using PropertyChanged;
using System;
using SXM = System.Xml.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    /// <summary>
    /// Undefined is 0 and is the value of an unset model kind.
    /// </summary>
    public enum CscsModelKind
    {
        Undefined,
        Cartesian,
        Geodetic,
        Grid,
        Ellipsoidal,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Local,
        Polynomial,
        GeodeticCartesian,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        ProjectionBased,
        GeoCentric,
        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        GridThenGeocentric,
        GridThenGeographic,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        CartesianShifts,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Cscs2005,
        Default,
        Projected,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Cartesian2D,
        Cartesian3D,
        Geographic,
        Map,
        GNSS,
        GridOrMapping,
        Unknown,
        None,
        CartMod,
        EllMod,
        GeoMod,
        GridMod,
        Approximated,
        LocalAdjusted,
        LocalConform
    }

    /// <summary>
    /// None is 0, so an unset distribution kind means None. The other members are numbered in
    /// declaration order.
    /// </summary>
    public enum ResidualDistributionKind
    {
        None,

        /// <summary>
        /// Distance weighted
        /// </summary>
        Distance,

        SquareDistance,

        SquareRootDistancePow3,

        MultiQuadratic,

        InverseHeight,

        TransformationSetControlPointPairs,

        // Name that 106's SBG localization import uses for a set with a local transformation.
        Weight,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Direct,
        MapChange,
        WeightedControlPoint,
        Cubic,
        Linear,
        NoDistribution,
        NonConstant1s,
        NonConstant1s2,
        NonConstant1s32,
        Quadratic,
        DistributionWith1Distance,
        DistributionWith1Distance2,
        DistributionWith1Distance32,
        Item1s,
        Item1s2,
        Item1s32,
        MultiquadraticDistribution,
        Multiquatratic,
        DistributionWithOneMultiquadraticAndOneLinearfunction,
        DistributionWithTwoMultiquadraticAndOneLinearfunction,
        MultiQuadraticDistribution
    }

    /// <summary>
    /// Flags enum: Master is bit 0x1 and is tested with a bitwise AND. A new flag needs the next
    /// free bit, 0x2.
    /// </summary>
    [Flags]
    public enum TransformationSetFlags
    {
        None = 0,
        Master = 0x00000001,
        DefaultHeight = 0x00000002,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        ExportedToCts = 4
    }

    /// <summary>
    /// Values are explicit, from 0 to 10. Any new kind needs a new number that has not been used.
    /// </summary>
    public enum TransformationSetKind
    {
        /// <summary>
        /// Never assigned TransformationSet
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// No transformation; identity.
        /// </summary>
        None = 1,
        /// <summary>
        /// WGS-84 Simple
        /// </summary>
        WGS84 = 2,
        /// <summary>
        /// PZ 90 Simple
        /// </summary>
        PZ90 = 3,
        /// <summary>
        /// Used in GNSS-Rover, TachyWin, AlrinorGeoOffice. Not User editable. 
        /// </summary>
        Strict = 4,
        /// <summary>
        /// Used in GNSS-Rover, TachyWin, AlrinorGeoOffice (Now QuickTransformation). Used in Site Plan
        /// </summary>
        OneStep = 5,
        /// <summary>
        /// Used in AlrinorGeoOffice. Not User editable. 
        /// </summary>
        TwoStep = 6,
        /// <summary>
        /// Used in AlrinorGeoOffice  Not User editable.       Not implemented
        /// </summary>
        Stepwise = 7,
        /// <summary>
        /// Interpolate is fixed at 8, between Stepwise (7) and Local (9).
        /// </summary>
        Interpolate = 8,
        /// <summary>
        /// Used  AlrinorGeoOffice, GNSS-Rover, TachyWin Not User editable.      
        /// </summary>
        Local = 9,
        /// <summary>
        /// Used in AlrinorGeoOffice. Planned for version 1.x 
        /// </summary>
        Complete = 10,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Classic3D = 11,
        DatumGrid = 12,
        Polynomial = 13,
        Polynomial2 = 14,
        ProjectedGeographic = 15,
        ProjectedProjected = 16,
        TopocentricProjectionTopocentric = 17,
        SwissTransverseMercator = 18,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        DatumAndProjection = 19,
        DatumAndProjection_and_Local = 20,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        LocalGrid = 21,
        Wgs84Derived = 22,
        GeoidDerived = 23,
        Datum = 24,
        Projected = 25,
        Combined = 26,

        // Name that 056 (Alrinor.Sprout.Data.ShapeFile) uses.
        ProjectToLocal = 27,

        // Name that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Empty = 28,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Classical3D = 29,
        GkAndLocalTransformation = 30,
        Helmert = 31,
        IndirectToFixedSet = 32,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        LocalToGlobal = 33,
        Ttt = 34,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        HelmertProjection = 35,
        Classic = 36,
        ClassicSol07 = 37,
        Classical1StepTransformation = 38,
        Classical2StepTransformation = 39,
        ProjectedDatum = 40,
        Standard = 41,
        Altered = 42,
        Ccst = 43,
        Helmert2D = 44,
        Helmert3D1StepA = 45,
        Helmert3D2StepM = 46,
        Hybrid3DTransformation = 47,
        MixedClassic = 48,
        MixedTwoStep = 49,
        Approximate = 50,
        Ellipsoid = 51,
        EllipsoidToStatic = 52,
        GlobalCartesian = 53,
        GlobalEllipsoidal = 54,
        LocalEllipsoidalGeodetic = 55,
        LocalEllipsoidalProjected = 56,
        DateRecorded = 57,
        HybridOnestep = 58,
        HybridTwostep = 59,
        Parametric2d = 60,
        Parametric3d = 61,
        Item1stepClassic = 62,
        Item2stepClassic = 63,
        Grid = 64,
        Wgs84Normal = 65,
        Global1StepTransformation = 66,
        Global2StepTransformation = 67,
        Unspecified = 68,
        BursaWolfProjected = 69,
        MolodenskyBadekasProjected = 70,
        Approximated = 71,
        BursaHybrid = 72,
        Helmert3D = 73,
        Transformed = 74,
        Double = 75,
        GeodeticToProjected = 76,
        ProjectedToGeodetic = 77,
        ProjectionThenTransformation2D = 78,
        Single = 79,
        Transformation1DThenProjection = 80,
        Unknown = 81
    }
}
