using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSObservations
[MetadataType(typeof(GNSSObservationsMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSObservations : IMetadataProvider, IEquatable<IGNSSObservations>
{
    #region Public Properties

    string DataFormat { get; set; }

    Math.Units.GPSTime FirstEpoch { get; set; }

    Math.Units.GPSTime LastEpoch { get; set; }

    int EpochCount { get; set; }

    int ByteCount { get; set; }

    SatelliteSystem System { get; set; }

    ISet<GNSSSatelliteId> Satellites { get; }

    byte[] GlonassFrequencyMap { get; set; }

    List<string> BlobKeys { get; set; }

    #endregion
}
#endregion
