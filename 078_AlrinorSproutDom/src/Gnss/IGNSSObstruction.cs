using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSObstruction
[MetadataType(typeof(GNSSObstructionMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSObstruction : Model.Identifyable, IMetadataProvider, IEquatable<IGNSSObstruction>
{
    #region Public Properties

    string Name { get; set; }

    string Description { get; set; }

    List<GNSSElevationAzimuth> ElevationAzimuth { get; set; }

    #endregion
}
#endregion
