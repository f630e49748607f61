/*
 * Writes one line of text as a chunk, using its element bounds, text bounds, bounding rectangle,
 * style and the rotation angle of the parent text container. Background and border are turned off
 * for this writer, so the under layer and the border are skipped.
 */
using Telerik.Reporting.Paging;
namespace Telerik.Reporting.Writing
{
	using System.Drawing;
	using Telerik.Reporting.Drawing;
	using Telerik.Reporting.Processing;

	internal class TextLineWriter : ContentItemWriter
	{
		/// <summary>
		/// This suppresses the background step in ProcessingElementWriter.
		/// </summary>
		internal override bool SupportsBackground(VisualElement element)
		{
			return false;
		}

		/// <summary>
		/// This suppresses the border step in EndWrite.
		/// </summary>
		internal override bool SupportsBorder(VisualElement element)
		{
			return false;
		}

		#region Render TextLine
		protected override void WriteContent(DocumentWriter writer, VisualElement element, ElementPageInfo pageInfo, IPageClip pageClip)
		{
			TextLine line = (TextLine)element;
			// The parent must implement ITextContainer; only its Angle is used, converted to
			// float.
			ITextContainer textBox = (ITextContainer)line.ParentElement;
			using(StringFormat format = line.CreateStringFormat())
			{
				using(StringFormat drawFormat = TextRenderer.CreateDrawingFormat(format))
				{
					writer.Document.WriteTextChunk(line.Text,
							pageInfo.ElementBounds,
							(RectangleF)line.TextBounds,
							(RectangleF)line.TextBoundingRect,
							line.StyleRaw,
							(float)textBox.Angle,
							drawFormat);
				}
			}
		}
		#endregion
	}
}
