using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelSetoutResultMetadata))]
    public interface ILevelSetoutResult : IMetadataProvider, IEquatable<ILevelSetoutResult>
    {
        SetoutResultDeltaKind DeltaKind { get; set; }

        Double DeltaHeight { get; set; }

        Double DeltaHeightDifference { get; set; }
        
        Double DeltaDistance { get; set; }
    }
}
