using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSProcessingParameters
[MetadataType(typeof(GNSSProcessingParametersMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSProcessingParameters : IMetadataProvider, IEquatable<IGNSSProcessingParameters>
{
    #region Public Properties

    Dictionary<IGNSSInstrumentSetup, IGNSSMessageGroup> AvailableMessageGroups { get; }

    List<IGNSSMessageGroup> MessageGroups { get; set; }

    Dictionary<int, int> Roles { get; set; }

    IGNSSProcessingConfiguration KernelConfiguration { get; set; }
    #endregion
}
#endregion
