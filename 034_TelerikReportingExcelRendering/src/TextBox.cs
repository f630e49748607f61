/*
 * Writes a text box into its worksheet range as a cell value rather than a picture. RenderInternal
 * merges multi-cell ranges, derives a number format from the item's format string, value and
 * culture, and stores the value. It then copies the font, color, alignment, wrapping, reading
 * direction and rotation from the item.
 */
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using System.Globalization;
using Font = System.Drawing.Font;

namespace Telerik.Reporting.ExcelRendering
{
	/// <summary>
	/// Represents one TextBox item.
	/// </summary>
	internal class TextBox : RenderingItem
	{
        private readonly Telerik.Reporting.Processing.TextBox textBoxItem;

		public string Text
		{
			get { return this.textBoxItem.Text; }
		}

		public override object Value
		{
			get { return this.textBoxItem.Value; }
		}
        
        private Color Color
        {
            get { return ((Telerik.Reporting.Processing.VisualElement)textBoxItem).StyleRaw.Color; }
        }

        public TextBox(Telerik.Reporting.Processing.ProcessingElement processingElement)
            : base(processingElement)
        {
            this.textBoxItem = (Telerik.Reporting.Processing.TextBox)processingElement;
        }

        protected override void RenderInternal(
            IWorksheet worksheet,
            Telerik.Reporting.ExcelRendering.LayoutEngine.TableLayoutInfo layoutInfo)
        {
            if (this.textBoxItem == null || this.Range == null)
                return;

            // A single cell, with both spans equal to 1, is left unmerged.
            if (this.Range.ColSpan > 1 || this.Range.RowSpan > 1)
            {
                this.Range.Merged = true;
            }

            // Falls back to the current thread culture when the item has none, so the derived
            // format then depends on the rendering thread.
            CultureInfo culture = this.textBoxItem.Culture ?? CultureInfo.CurrentCulture;
            string format = FormatHandler.GetFormat(this.textBoxItem.Format, this.textBoxItem.Value, culture);
            // An empty or null format leaves the range's format untouched.
            if (!string.IsNullOrEmpty(format))
            {
                this.Range.Format = format;
            }

			// String values are normalized for the item's multiline setting and stripped of tabs.
			// Other values, such as numbers or dates, are passed through as objects.
			string valueAsString = this.Value as string;
			if (valueAsString != null)
			{
				this.Range.Value = ExcelUtility.StripTabs(TextBoxUtil.GetNormalizedText(valueAsString, this.textBoxItem.Multiline));
			}
			else
			{
				this.Range.Value = this.Value;
			}

            // The GDI font is disposed as soon as ApplyFont returns, so the range must take what
            // it needs during the call.
            using (Font font = ((Telerik.Reporting.Processing.VisualElement)textBoxItem).StyleRaw.Font.ToGdiFont())
            {
                this.Range.ApplyFont(font);
            }

            this.Range.Color = this.Color;

            this.Range.VerticalAlignment =
                RenderingItem.GetVAlignment(((Telerik.Reporting.Processing.VisualElement)textBoxItem).StyleRaw.VerticalAlign);
            // RightToLeft is passed along so the alignment mapping can take the reading direction
            // into account.
            this.Range.HorizontalAlignment =
                RenderingItem.GetHAlignment(((Telerik.Reporting.Processing.VisualElement)textBoxItem).StyleRaw.TextAlign, this.textBoxItem.RightToLeft);

            this.Range.TextWrap = this.textBoxItem.TextWrap;
            this.Range.RTL = this.textBoxItem.RightToLeft;

            this.Range.RotationAngle = this.textBoxItem.Angle;
        }
    }
}
