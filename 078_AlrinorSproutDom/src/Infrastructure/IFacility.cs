using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(FacilityMetadata))]
    public interface IFacility : IGroupable, IMetadataProvider, IEquatable<IFacility>
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime DateTime { get; set; }
        List<IFacilityPart> Parts { get; }
    }
}
