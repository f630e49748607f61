using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSPosition
[MetadataType(typeof(GNSSPositionMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPosition : IGNSSBaseline, IEquatable<IGNSSPosition>
{
    int PositionId { get; set; }

    double X { get; set; }

    double Y { get; set; }

    double Z { get; set; }
}
#endregion
