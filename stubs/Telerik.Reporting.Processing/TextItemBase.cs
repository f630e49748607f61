// Stand-in for the reporting engine's processing element tree (processed text item); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Globalization;

namespace Telerik.Reporting.Processing
{
    public abstract class TextItemBase : ReportItem, ITextContainer
    {
        public string Text { get; set; } = string.Empty;

        public double Angle { get; set; }

        public bool Multiline { get; set; } = true;

        public bool CanGrow { get; set; } = true;

        public bool CanShrink { get; set; }

        public bool TextWrap { get; set; } = true;

        public bool RightToLeft { get; set; }

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
    }
}
