/*
 * Adds read-only static text properties to the shared Resources class. Each getter looks up its
 * key through ResourceManager with resourceCulture on every access instead of caching the text, so
 * a culture set later applies to the next read.
 */
namespace Alrinor.Sprout.Reporting.Properties {
    // The texts that the report archivers and ImageToBase64Converter log and format with, which no designer piece declares.
    public partial class Resources {
        public static string ArchiveHtmlAccessViolation => ResourceManager.GetString("ArchiveHtmlAccessViolation", resourceCulture);
        public static string ArchiveHtmlPathNullOrEmpty => ResourceManager.GetString("ArchiveHtmlPathNullOrEmpty", resourceCulture);
        public static string ArchiveHtmlPathTooLong => ResourceManager.GetString("ArchiveHtmlPathTooLong", resourceCulture);
        public static string ArchiveHtmlDirectoryNotFound => ResourceManager.GetString("ArchiveHtmlDirectoryNotFound", resourceCulture);
        public static string ArchiveHtmlFileNotFound => ResourceManager.GetString("ArchiveHtmlFileNotFound", resourceCulture);
        public static string ArchiveHtmlIOException => ResourceManager.GetString("ArchiveHtmlIOException", resourceCulture);
        public static string ArchiveHtmlFormatNotSupported => ResourceManager.GetString("ArchiveHtmlFormatNotSupported", resourceCulture);
        public static string ConvertImageTemplate => ResourceManager.GetString("ConvertImageTemplate", resourceCulture);
        public static string ContentTypeOctetStream => ResourceManager.GetString("ContentTypeOctetStream", resourceCulture);
        public static string ContentType => ResourceManager.GetString("ContentType", resourceCulture);
        /// <summary>
        /// Each key string repeats its property name exactly, including the ReportArchiver_ prefix
        /// here. Renaming a property without its key, or the reverse, reads a different resource
        /// entry.
        /// </summary>
        public static string ReportArchiver_ConversionArguments => ResourceManager.GetString("ReportArchiver_ConversionArguments", resourceCulture);
    }
}
