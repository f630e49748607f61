using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionPointConnectionMetadata))]
    public interface ICrossSectionPointConnection : IMetadataProvider, IEquatable<ICrossSectionPointConnection>
    {
        CrossSectionPointConnectionKind ConnectionKind { get; set; }

        ICrossSectionPoint To { get; set; }
    }
}
