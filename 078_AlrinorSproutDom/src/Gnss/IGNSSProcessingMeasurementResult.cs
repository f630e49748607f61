using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSProcessingMeasurementResult
[MetadataType(typeof(GNSSProcessingMeasurementResultMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSProcessingMeasurementResult : IMetadataProvider, IEquatable<IGNSSProcessingMeasurementResult>
{
    string Result { get; set; }

    int PositionId { get; set; }

    IGNSSBaseline RtkBaseline { get; set; }
}
#endregion
