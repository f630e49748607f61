using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Bim
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(IfcRootMetadata))]
    public interface IIfcRoot : IMetadataProvider, IEquatable<IIfcRoot>
    {
        string Name { get; set; }

        string Description { get; set; }
    }
}
