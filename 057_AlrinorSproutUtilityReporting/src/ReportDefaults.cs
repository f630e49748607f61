/*
 * Shared report placeholder text and image file names for marks.
 */
namespace Alrinor.Sprout.Utility.Reporting
{
    public static class ReportDefaults
    {
        public const string Empty = "-";

        public const string CrossImage = "Cross.gif";
        public const string CheckedImage = "Checked.gif";
    }
}
