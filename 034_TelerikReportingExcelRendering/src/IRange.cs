/*
 * Abstracts a block of worksheet cells, located by column, row and spans, through which rendered
 * items set values, formatting, borders, pictures, hyperlinks and page breaks. Most members are
 * write-only, so renderers push settings into a range without reading them back.
 */
using System.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	/// <summary>
	/// Set of rules how to render items. This is like cell.
	/// </summary>
	/// 
	internal interface IRange
	{
		int Col { get; }
		int Row { get; }

		int ColSpan { get; }
		int RowSpan { get; }

        bool Merged { set; }
		
		object Value { set; }
		string Format { set; }
		Color BackgroundColor { set; }
		Color Color { set; }
		void ApplyFont(Font font);

        bool RTL { set; }
        double RotationAngle { set; }

		VerticalAlignment VerticalAlignment { set; }
		HorizontalAlignment HorizontalAlignment { set; }
		bool TextWrap { set; }
		IBorders Borders { get; }
		void AddPicture(Image image, double left, double top, double width, double height);
		void AddMetafile(Image image, SizeF sizePt, float targetResolution);
		string Hyperlink { set; }        
        PageBreak PageBreak { set; }
	}
}
