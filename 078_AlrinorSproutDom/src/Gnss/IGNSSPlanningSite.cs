using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSPlanningSite
[MetadataType(typeof(GNSSPlanningSiteMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPlanningSite : IMetadataProvider, IEquatable<IGNSSPlanningSite>
{
    #region Public Properties

    List<IGNSSObstruction> Obstructions { get; set; }

    /// <summary>
    /// Site Shape
    /// </summary>
    IShape Shape { get; set; }

    #endregion
}
#endregion
