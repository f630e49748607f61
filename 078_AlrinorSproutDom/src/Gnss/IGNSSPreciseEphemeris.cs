using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSPreciseEphemeris
[MetadataType(typeof(GNSSPreciseEphemerisMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPreciseEphemeris : IMetadataProvider, IEquatable<IGNSSPreciseEphemeris>
{
    GNSSSatelliteId SatelliteId { get; set; }

    EphemerisSource Source { get; set; }

    ushort WN { get; set; }

    uint Toe { get; set; }

    double X { get; set; }

    double Y { get; set; }

    double Z { get; set; }

    double ClockError { get; set; }
}
#endregion
