// Stand-in for the reporting engine's processing element tree (processed text box); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class TextBox : TextItemBase
    {
        /// <summary>
        /// The text is laid out by the paging from Text, rather than as child text lines.
        /// </summary>
        public bool UseInlineContent { get; set; } = true;

        public object Value { get; set; }

        public string Format { get; set; }
    }
}
