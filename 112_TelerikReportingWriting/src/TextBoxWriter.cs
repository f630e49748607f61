/*
 * Draws the part of a text box's text that falls on the current page. The page info gives the
 * start offset, the length, the bounds and the line height, and nothing is drawn when the length
 * is zero. When the page info is marked Measured, the vertical alignment is forced to the top. The
 * bounds are trimmed by the page clip when one is given.
 */
using Telerik.Reporting.Paging;
namespace Telerik.Reporting.Writing
{
	using System.Drawing;
	using Telerik.Reporting.Drawing;
	using Telerik.Reporting.Processing;

    internal class TextBoxWriter : ContentItemWriter
	{
		#region Render text
		protected override void WriteContent(DocumentWriter writer, VisualElement element, 
											 ElementPageInfo pageInfo, IPageClip pageClip)
		{
			TextBox textBox = (TextBox)element;
			// The cast requires the page info to be a TextBoxPageInfo.
			TextBoxPageInfo textBoxPageInfo = (TextBoxPageInfo)pageInfo;
			if (textBoxPageInfo.CharsToRenderCount > 0)
			{
				using (StringFormat format = textBox.CreateStringFormat())
				{
					using (StringFormat drawFormat = TextRenderer.CreateDrawingFormat(format))
					{
						if (textBoxPageInfo.Measured)
						{
							// Overrides the text box's own vertical alignment for measured text.
							drawFormat.LineAlignment = StringAlignment.Near;
						}
						
						RectangleF bounds = textBoxPageInfo.CharsToRenderBounds;
						if (pageClip != null) pageClip.ApplyClip(ref bounds);
                        // For example, Text "HelloWorld" with RenderedCharsCount 5 and
                        // CharsToRenderCount 5 draws "World".
                        writer.Document.WriteText(
                            textBoxPageInfo.Text.Substring(textBoxPageInfo.RenderedCharsCount,
                                                            textBoxPageInfo.CharsToRenderCount),
                            bounds,
                            textBoxPageInfo.LineHeight,
                            textBox.StyleRaw,
                            drawFormat
                            );
					}
				}
			}
		}
		#endregion
    }
}
