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

        // Property keys that the metadata names under obfuscated names (the hidden key text is not held):
        // declared as empty nested types so that nameof yields each key's own name.
        class Key5138 { } class Key7418 { } class Key7334 { } class Key22050 { }
    }
}
