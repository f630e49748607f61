namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// The identifiers under which <see cref="CodeGroupMetadata"/> describes the properties of
    /// <see cref="ICodeGroup"/>: each is the name of the property.
    /// </summary>
    internal static class I18nIdentifiers
    {
        public const string Code_Group_Plural_Name = nameof(ICodeGroup.Name);
        public const string Code_Flags = nameof(ICodeGroup.CodeGroupFlags);
        public const string Property_Description_Name = nameof(ICodeGroup.Description);
        public const string Code_Group_Activated_On_Instrument = nameof(ICodeGroup.ActivatedOnInstrument);
        public const string Code_Group_Style_Source = nameof(ICodeGroup.StyleSource);
        public const string Code_Group_Style = nameof(ICodeGroup.Style);
        public const string Layer = nameof(ICodeGroup.Layer);
        public const string Codes_Plural_Name = nameof(ICodeGroup.Codes);
    }
}
