namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// The kinds of content that a block attribute shows (the values of IBlockAttribute.ContentKind).
    /// </summary>
    public static class BlockAttributeContentKind
    {
        public const string Code = nameof(Code);
        public const string Northing = nameof(Northing);
        public const string Easting = nameof(Easting);
        public const string PointIdentifier = nameof(PointIdentifier);
        public const string OrthometricHeight = nameof(OrthometricHeight);
        public const string MappedCodeContent = nameof(MappedCodeContent);
    }
}
