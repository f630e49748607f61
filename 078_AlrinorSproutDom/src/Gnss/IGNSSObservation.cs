using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSObservation
[MetadataType(typeof(GNSSObservationMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSObservation : IMetadataProvider, IEquatable<IGNSSObservation>
{
    #region Public Properties

    Math.Units.GPSTime Epoch { get; set; }

    OccupationKind OccupationKind { get; set; }

    int DopplerCalculationUnit { get; set; }

    double ClockOffset { get; set; }

    DataKind DataKind { get; set; }

    TimeStatus TimeStatus { get; set; }

    List<IGNSSSatelliteObservation> SatelliteObservations { get; set; }

    #endregion
}
#endregion
