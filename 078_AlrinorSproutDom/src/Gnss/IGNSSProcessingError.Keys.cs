namespace Alrinor.Sprout.Dom.Gnss;

public partial interface IGNSSProcessingError
{
    // Property-name keys that GNSSProcessingErrorExtensions names under obfuscated names; the hidden
    // names are not held: declared as empty nested types so that nameof yields each key's own name.
    class Unknown1 { } class Unknown3 { } class Unknown4 { }
}
