using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Group <see cref="IRoadElement"/>s.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadElementGroupMetadata))]
    public interface IRoadElementGroup : IMetadataProvider, IEquatable<IRoadElementGroup>
    {
        String Name { get; set; }

        String Description { get; set; }

        DateTime DateTime { get; set; }

        List<IRoadElement> RoadElements { get; }
    }
}
