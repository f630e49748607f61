using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region OccupationMode
#endregion

#region AntennaHeightKind
#endregion

#region GNSSInstrumentSetup
[MetadataType(typeof(GNSSInstrumentSetupMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSInstrumentSetup : ISetup, IGroupable, IMetadataProvider, IEquatable<IGNSSInstrumentSetup>
{
    #region Public Properties

    Math.Units.GPSTime StartOfOccupation { get; set; }

    TimeSpan OccupationTime { get; set; }

    OccupationKind OccupationKind { get; set; }

    OccupationMode OccupationMode { get; set; }

    double AntennaCarrierOffset { get; set; }

    double AntennaHeight { get; set; }

    double AntennaHeightOffset { get; set; }

    AntennaHeightKind AntennaHeightKind { get; set; }

    bool IsTiltCompensated { get; set; }

    IGNSSInterval Interval { get; set; }

    IGNSSEventDescriptor EventDescriptor { get; set; }

    long EventTimeOffset { get; set; }

    PositionReferenceKind PositionReferenceKind { get; set; }

    IGNSSRtkReferenceInfo RtkReferenceInfo { get; set; }

    IGNSSRtkRoverInfo RtkRoverInfo { get; set; }

    IGNSSAttitudeInfo AttitudeInfo { get; set; }

    double CenteringPositionAccuracy { get; set; }

    double CenteringHeightAccuracy { get; set; }

    ITechnicalPoint SetupTechnicalPoint { get; }
    IPosition SetupPosition { get; }
    ITechnicalPoint SourceTechnicalPoint { get; }
    IPosition SourcePosition { get; }

    IGNSSVRSInfo VRSInfo { get; set; }

    #endregion
}
#endregion
