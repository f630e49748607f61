// Stand-in for the reporting engine's text helpers of a processed text item (Telerik.Reporting.Processing.TextBoxUtil); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public static class TextBoxUtil
    {
        /// <summary>
        /// The text with every line break written as a single new-line character.
        /// </summary>
        public static string GetNormalizedText(ITextContainer item)
        {
            return GetNormalizedText(item.Text, true);
        }

        /// <summary>
        /// As above; a single-line text has its line breaks turned into spaces.
        /// </summary>
        public static string GetNormalizedText(string text, bool multiline)
        {
            string normalized = (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
            return multiline ? normalized : normalized.Replace('\n', ' ');
        }
    }
}
