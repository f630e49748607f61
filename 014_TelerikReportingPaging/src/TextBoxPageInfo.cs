/*
 * Page info for a text box: its text, how many characters were already rendered and how many to
 * render now, their bounds, a measured flag and the line height.
 */
using System.Drawing;

namespace Telerik.Reporting.Paging
{
    internal class TextBoxPageInfo : ElementPageInfo
    {        
        public string Text { get; set; }
        public int RenderedCharsCount { get; set; }
        public int CharsToRenderCount { get; set; }
        public RectangleF CharsToRenderBounds { get; set; }
        public bool Measured { get; set; }
        public float LineHeight { get; set; }
    }
}
