namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for Infrastructure settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(InfrastructureSettingsMetadata))]    
    public interface IInfrastructureSettings : IMetadataProvider, IEquatable<IInfrastructureSettings>
    {
        /// <summary>
        /// Property for station label kind.
        /// </summary>
        InfrastructureStationLabelKind StationLabelKind { get; set; }
        /// <summary>
        /// Property for following station label format.
        /// </summary>
        StationLabelFormatKind StationLabelFormat { get; set; }
        /// <summary>
        /// Property for following station label character.
        /// </summary>
        string StationLabelCharacter { get; set; }
        /// <summary>
        /// Property for following station label precision.
        /// </summary>
        int StationLabelPrecision { get; set; }
        /// <summary>
        /// Property for station major interval.
        /// </summary>
        double StationMajorInterval { get; set; }
        /// <summary>
        /// Property for station minor frequency.
        /// </summary>
        int StationMinorFrequency { get; set; }
        /// <summary>
        /// Property for horizontal points of interest.
        /// </summary>
        Dictionary<PointOfInterest, string> HorizontalPointsOfInterest { get; }
        /// <summary>
        /// Property for vertical points of interest.
        /// </summary>
        Dictionary<PointOfInterest, string> VerticalPointsOfInterest { get; }
        /// <summary>
        /// Property for road settings.
        /// </summary>
        IRoadSettings RoadSettings { get; set; }
    }
}
