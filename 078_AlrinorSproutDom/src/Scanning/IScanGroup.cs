namespace Alrinor.Sprout.Dom.Scanning
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ScanGroupMetadata))]
    public interface IScanGroup : IMetadataProvider, IEquatable<IScanGroup>
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime DateTime { get; set; }
        List<IScan> Scans { get; }
    }
}
