namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    /// <summary>
    /// Type codes and the blank field of the site records.
    /// </summary>
    internal static class StringConstants
    {
        internal const string RecordTypeLocalEllipsoid = "84";

        internal const string RecordTypeDatumGridFile = "87";

        internal const string RecordTypeLocalSiteSettings = "88";

        /// <summary>A blank 16-character field.</summary>
        internal const string EmptyFieldValue16 = "                ";
    }
}
