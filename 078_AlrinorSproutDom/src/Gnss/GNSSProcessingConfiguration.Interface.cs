using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region ProcessingTool
#endregion

#region GNSSProcessingConfiguration
[MetadataType(typeof(GNSSProcessingConfigurationMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSProcessingConfiguration : IMetadataProvider, IEquatable<IGNSSProcessingConfiguration>
{
    #region Public Properties

    Dictionary<string, ProcessingTool> ProcessingSelection { get; }

    Dictionary<string, List<GNSSExclusionWindow>> Exclusion { get; set; }

    Dictionary<string, Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>> SatelliteExclusion { get; set; }

    #endregion
}
#endregion
