using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(FacilityPartMetadata))]
    public interface IFacilityPart : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IFacilityPart>
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime DateTime { get; set; }
    }
}
