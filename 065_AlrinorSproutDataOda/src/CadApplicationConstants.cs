namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// File extensions of the hatch-pattern and shape files that line types refer to.
    /// </summary>
    internal static class CadApplicationConstants
    {
        public const string PatternExtension = ".pat";

        public const string ShapeExtension = ".shx";
    }
}
