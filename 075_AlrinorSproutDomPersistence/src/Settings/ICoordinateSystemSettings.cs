namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for coordinatesystemsettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(CoordinateSystemSettingsMetadata))]    
    public interface ICoordinateSystemSettings : IMetadataProvider, IEquatable<ICoordinateSystemSettings>
    {
        /// <summary>
        /// Property for CoordinateDisplay.
        /// </summary>
        CoordinateDisplay CoordinateDisplay { get; set; }
        /// <summary>
        /// Property for CoordinateOrder.
        /// </summary>
        CoordinateOrder CoordinateOrder { get; set; }
        /// <summary>
        /// Property for CoordinateSystem.
        /// </summary>
        CoordinateSystemKind CoordinateSystem { get; set; }
        /// <summary>
        /// Property for GeodeticDatum.
        /// </summary>
        GeodeticDatumKind GeodeticDatum { get; set; }
        /// <summary>
        /// Property for HeightKind.
        /// </summary>
        HeightKind HeightKind { get; set; }
        /// <summary>
        /// Property for ShowLocalCartesian.
        /// </summary>
        bool ShowLocalCartesian { get; set; }
        /// <summary>
        /// Property for ShowLocalGeodetic.
        /// </summary>
        bool ShowLocalGeodetic { get; set; }
        /// <summary>
        /// Property for ShowWGS84Cartesian.
        /// </summary>
        bool ShowWGS84Cartesian { get; set; }
        /// <summary>
        /// Property for ShowWGS84Geodetic.
        /// </summary>
        bool ShowWGS84Geodetic { get; set; }
        /// <summary>
        /// Property for ProjectCoordinatesEastingShift.
        /// </summary>
        double ProjectCoordinatesEastingShift { get; set; }
        /// <summary>
        /// Property for ProjectCoordinatesNorthingShift.
        /// </summary>
        double ProjectCoordinatesNorthingShift { get; set; }
        /// <summary>
        /// Property for AverageCombinedFactor.
        /// </summary>
        double AverageCombinedFactor { get; set; }
        /// <summary>
        /// Property for ProjectionScaleFactor.
        /// </summary>
        double ProjectionScaleFactor { get; set; }
        /// <summary>
        /// Property for ElevationScaleFactor.
        /// </summary>
        double ElevationScaleFactor { get; set; }
        /// <summary>
        /// Gets or sets the method to be used to project Local Coordinates to plane system
        /// </summary>
        ProjectCoordinatesMethod ProjectCoordinatesMethod { get; set; }
    }
}
