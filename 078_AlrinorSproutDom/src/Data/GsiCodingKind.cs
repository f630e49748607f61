namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Represents the coding kind of a Gsi file.
    /// </summary>
    public enum GsiCodingKind
    {
        /// <summary>
        /// Coding kind is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Coding is organised in thematic blocks.
        /// </summary>
        Thematic,

        /// <summary>
        /// Coding is line based.
        /// </summary>
        Free,

        // Name that 106's AlrinorXml import uses (coding blocks after the measured points).
        Iso19452,

        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        SignOnly,
        SignAttribute
    }
}
