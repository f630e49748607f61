using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StationEquationMetadata))]
    public interface IStationEquation : IMetadataProvider, IEquatable<IStationEquation>
    {
        String Description { get; set; }
        Double Distance { get; set; }
        Double DistanceAhead { get; set; }
    }
}
