namespace Alrinor.Sprout.Dom.Level
{
    public sealed partial class LevelSetupMetadata
    {
        // Property keys that the generated metadata names under their obfuscated names; the hidden
        // key text is not held, so each key is its own name.
        private const string c23562 = nameof(c23562);
        private const string c23584 = nameof(c23584);
        private const string c11730 = nameof(c11730);
        private const string c7354 = nameof(c7354);
        private const string c16186 = nameof(c16186);
    }
}
