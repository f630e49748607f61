// Stand-in for the reporting engine's font settings over a GDI+ font
// (Telerik.Reporting.Processing.FontWrapper); only the members the rendering parts use.
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public class FontWrapper : IFont
    {
        private Font font;

        public FontWrapper(Font font)
        {
            this.font = font;
        }

        public bool Bold
        {
            get { return this.font.Bold; }
            set { this.SetStyle(FontStyle.Bold, value); }
        }

        public bool Italic
        {
            get { return this.font.Italic; }
            set { this.SetStyle(FontStyle.Italic, value); }
        }

        public string Name
        {
            get { return this.font.Name; }
            set { this.font = new Font(value, this.font.SizeInPoints, this.font.Style, GraphicsUnit.Point); }
        }

        public Unit Size
        {
            get { return Unit.Point(this.font.SizeInPoints); }
            set { this.font = new Font(this.font.FontFamily, value.ChangeType(UnitType.Point).Value, this.font.Style, GraphicsUnit.Point); }
        }

        public bool Strikeout
        {
            get { return this.font.Strikeout; }
            set { this.SetStyle(FontStyle.Strikeout, value); }
        }

        public FontStyle Style
        {
            get { return this.font.Style; }
            set { this.font = new Font(this.font, value); }
        }

        public bool Underline
        {
            get { return this.font.Underline; }
            set { this.SetStyle(FontStyle.Underline, value); }
        }

        public Font ToGdiFont()
        {
            return (Font)this.font.Clone();
        }

        private void SetStyle(FontStyle flag, bool on)
        {
            this.Style = on ? this.font.Style | flag : this.font.Style & ~flag;
        }
    }
}
