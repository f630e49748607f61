// Stand-in for the reporting engine's text measuring (Telerik.Reporting.Processing.TextRenderer); the text layout engine is not rebuilt: all text is taken to fit its rectangle; plain form, only the members the paging and
// rendering parts in this repository use.
using System;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    public static class TextRenderer
    {
        internal static RectangleRF MeasureText(IMeasureContext measureContext, string text, IFont font, RectangleRF clientRectangle,
                                                StringFormat format, bool multiline, out int charactersFitted)
        {
            charactersFitted = text == null ? 0 : text.Length;
            return clientRectangle;
        }

        /// <summary>
        /// Splits the text into lines; the text layout engine is not rebuilt: the whole text is one
        /// line filling the rectangle.
        /// </summary>
        public static IList<TextLine> SplitText(IMeasureContext measureContext, string text, IFont font, RectangleF rect, float angle,
                                                StringFormat format, out RectangleF textBounds)
        {
            textBounds = rect;
            return new List<TextLine> { new TextLine { Text = text ?? string.Empty, TextBounds = rect } };
        }

        /// <summary>
        /// The number of whole lines of the given height that fit in the height.
        /// </summary>
        public static int CalcLinesCount(double height, double lineHeight)
        {
            return lineHeight > 0 ? (int)Math.Floor(height / lineHeight + 1e-9) : 0;
        }

        public static StringFormat CreateDrawingFormat(StringFormat format)
        {
            return (StringFormat)format.Clone();
        }
    }
}
