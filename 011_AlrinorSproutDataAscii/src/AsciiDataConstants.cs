namespace Alrinor.Sprout.Data.Ascii
{
    internal static class AsciiDataConstants
    {
        /// <summary>
        /// The culture of ASCII data when a template names none: a dot as decimal separator.
        /// </summary>
        public const string DefaultCulture = ImportExportCultureConstants.WithDotDecimalSeparator;
    }
}
