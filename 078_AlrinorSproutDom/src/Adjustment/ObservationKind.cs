namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="ObservationKind"/>.
/// </summary>
public enum ObservationKind
{
        /// <summary>
        /// value="Undefined"
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// value="X"
        /// </summary>
        X = 1,

        /// <summary>
        /// value="Y"
        /// </summary>
        Y = 2,

        /// <summary>
        /// value="Z"
        /// </summary>
        Z = 3,

        /// <summary>
        /// value="Direction"
        /// </summary>
        Direction = 4,

        /// <summary>
        /// value="Distance"
        /// </summary>
        Distance = 5,

        /// <summary>
        /// value="ZenithAngle"
        /// </summary>
        ZenithAngle = 6,

        /// <summary>
        /// value="DX"
        /// </summary>
        DX = 7,

        /// <summary>
        /// value="DY"
        /// </summary>
        DY = 8,

        /// <summary>
        /// value="DZ"
        /// </summary>
        DZ = 9,

        /// <summary>
        /// value="DX (ECEF)"
        /// </summary>
        DXAsDN = 10,

        /// <summary>
        /// value="DY (ECEF)"
        /// </summary>
        DYAsDE = 11,

        /// <summary>
        /// value="DZ (ECEF)"
        /// </summary>
        DZAsDH = 12,

        /// <summary>
        /// value="LevelledHeightDifference"
        /// </summary>
        LevelledHeightDifference = 13,

        /// <summary>
        /// value="TrigonometricHeightDifference"
        /// </summary>
        TrigonometricHeightDifference = 14,

        /// <summary>
        /// value="Easting"
        /// </summary>
        Easting = 15,

        /// <summary>
        /// value="Northing"
        /// </summary>
        Northing = 16,

        /// <summary>
        /// value="Height"
        /// </summary>
        Height = 17,

        /// <summary>
        /// value="AntennaHeight"
        /// </summary>
        AntennaHeight = 18,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        HeightDifference = 19,
        ReductionSlopeDistance = 20,
        Azimuth = 21,
        ContinuityX = 22,
        ContinuityY = 23,

}

}
