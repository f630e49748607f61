using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSPppMeasurementInfo
[MetadataType(typeof(GNSSPppMeasurementInfoMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPppMeasurementInfo : IMetadataProvider, IEquatable<IGNSSPppMeasurementInfo>
{
    string GNSSInstrumentSetup { get; set; }

    Math.Units.GPSTime StartOfOccupation { get; set; }

    TimeSpan OccupationTime { get; set; }

    OccupationKind OccupationKind { get; set; }

    OccupationMode OccupationMode { get; set; }

    double AntennaCarrierOffset { get; set; }

    double AntennaHeight { get; set; }

    double AntennaHeightOffset { get; set; }

    AntennaHeightKind AntennaHeightKind { get; set; }

    SatelliteSystem SystemUsed { get; set; }

    SatelliteSystem SystemUsedToFix { get; set; }

    IGNSSDOP DOP { get; set; }

    IGNSSSvInfo GpsSvInfo { get; set; }

    IGNSSSvInfo GlonassSvInfo { get; set; }

    IGNSSSvInfo GalileoSvInfo { get; set; }

    IGNSSSvInfo BeidouSvInfo { get; set; }

    IGNSSSvInfo QzssSvInfo { get; set; }

    IGNSSAntennaInfo AntennaInfo { get; set; }

    IGNSSInstrumentInfo InstrumentInfo { get; set; }

    bool IsTiltCompensated { get; set; }

    IGNSSAttitudeInfo AttitudeInfo { get; set; }

    IGNSSVelocity Velocity { get; set; }
}
#endregion
