namespace Alrinor.Sprout.Interactivity.Localization
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string table of the original build, which this
    /// repository does not hold. It decodes nothing: every entry is the empty string.
    /// </summary>
    internal static class StringTable
    {
        internal static readonly string _19922faa154a43a5a05d26217e4483ce = string.Empty;

        internal static readonly string _a546a11c921143b6935b5e489abbe19a = string.Empty;
    }
}
