using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSProcessingError
[MetadataType(typeof(GNSSProcessingErrorMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSProcessingError : IMetadataProvider, IEquatable<IGNSSProcessingError>
{
    Math.Units.GPSTime Epoch { get; set; }

    TimeSpan Validity { get; set; }

    int Error { get; set; }

    int Reason { get; set; }

    GNSSSatelliteId? SatelliteId { get; set; }

    Dom.Gnss.IGNSSInstrumentSetup Setup { get; set; }
}
#endregion
