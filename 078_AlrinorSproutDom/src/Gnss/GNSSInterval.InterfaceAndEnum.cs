using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region MeteoSensorModel
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum MeteoSensorModel
{
    [EnumMember]
    Unknown = 0,

    [EnumMember]
    Young61302 = 1,

    [EnumMember]
    RainWirelessTwr30 = 2
}
#endregion

#region GNSSInterval
[MetadataType(typeof(GNSSIntervalMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSInterval : IMetadataProvider, IEquatable<IGNSSInterval>
{
    #region Public Properties

    Math.Units.GPSTime StartOfOccupation { get; set; }

    TimeSpan OccupationTime { get; set; }

    OccupationKind OccupationKind { get; set; }

    IGNSSTrack Track { get; set; }

    ITechnicalPoint InitOnKnownMarker { get; set; }

    double AntennaCarrierOffset { get; set; }

    double AntennaHeight { get; set; }

    double AntennaHeightOffset { get; set; }

    AntennaHeightKind AntennaHeightKind { get; set; }

    TimeSpan LoggingRate { get; set; }

    double CutOffAngle { get; set; }

    List<IMeteoSensor> Meteo { get; set; }

    List<ITiltSensor> Tilt { get; set; }

    #endregion
}
#endregion
