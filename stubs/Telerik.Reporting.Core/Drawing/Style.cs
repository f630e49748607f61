// Stand-in for the reporting engine's style of an item (Telerik.Reporting.Drawing.Style): the
// style settings of its owner object, read and written through the style providers; only the
// members the engine parts in this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    public class Style : IStyle
    {
        private readonly ReportObject owner;
        private readonly Facade facade;
        private BackgroundImage backgroundImage;

        public Style()
            : this(new Owner())
        {
        }

        public Style(ReportObject owner)
        {
            this.owner = owner;
            this.facade = new Facade(owner);
        }

        public BackgroundImage BackgroundImage
        {
            get { return this.backgroundImage ?? (this.backgroundImage = new BackgroundImage(this.owner)); }
        }

        internal bool ShouldSerializeBackgroundImage()
        {
            return this.backgroundImage != null && this.backgroundImage.ImageData != null;
        }

        internal void ResetBackgroundImage()
        {
            this.backgroundImage = null;
        }

        Color IStyle.BackgroundColor
        {
            get { return StyleProvider.GetBackgroundColor(this.owner); }
            set { StyleProvider.SetBackgroundColor(this.owner, value); }
        }

        Color IStyle.Color
        {
            get { return StyleProvider.GetColor(this.owner); }
            set { StyleProvider.SetColor(this.owner, value); }
        }

        LineStyle IStyle.LineStyle
        {
            get { return StyleProvider.GetLineStyle(this.owner); }
            set { StyleProvider.SetLineStyle(this.owner, value); }
        }

        Unit IStyle.LineWidth
        {
            get { return StyleProvider.GetLineWidth(this.owner); }
            set { StyleProvider.SetLineWidth(this.owner, value); }
        }

        HorizontalAlign IStyle.TextAlign
        {
            get { return StyleProvider.GetTextAlign(this.owner); }
            set { StyleProvider.SetTextAlign(this.owner, value); }
        }

        VerticalAlign IStyle.VerticalAlign
        {
            get { return StyleProvider.GetVerticalAlign(this.owner); }
            set { StyleProvider.SetVerticalAlign(this.owner, value); }
        }

        Unit IStyle.TextIndent
        {
            get { return StyleProvider.GetTextIndent(this.owner); }
            set { StyleProvider.SetTextIndent(this.owner, value); }
        }

        IBackgroundImage IStyle.BackgroundImage
        {
            get { return this.facade; }
        }

        IBorderColor IStyle.BorderColor
        {
            get { return this.facade; }
        }

        IBorderStyle IStyle.BorderStyle
        {
            get { return this.facade; }
        }

        IBorderWidth IStyle.BorderWidth
        {
            get { return this.facade; }
        }

        IFont IStyle.Font
        {
            get { return this.facade; }
        }

        IPadding IStyle.Padding
        {
            get { return this.facade; }
        }

        ReportObject IStyle.ReportObject
        {
            get { return this.owner; }
        }

        /// <summary>
        /// Holds the values of a style that has no owner item.
        /// </summary>
        private sealed class Owner : ReportObject
        {
        }

        /// <summary>
        /// The grouped settings (font, background image, borders, padding) of the owner.
        /// </summary>
        private sealed class Facade : IFont, IBackgroundImage, IBorderColor, IBorderStyle, IBorderWidth, IPadding
        {
            private readonly ReportObject owner;

            public Facade(ReportObject owner)
            {
                this.owner = owner;
            }

            bool IFont.Bold
            {
                get { return FontProvider.GetBold(this.owner); }
                set { FontProvider.SetBold(this.owner, value); }
            }

            bool IFont.Italic
            {
                get { return FontProvider.GetItalic(this.owner); }
                set { FontProvider.SetItalic(this.owner, value); }
            }

            string IFont.Name
            {
                get { return FontProvider.GetName(this.owner); }
                set { FontProvider.SetName(this.owner, value); }
            }

            Unit IFont.Size
            {
                get { return FontProvider.GetSize(this.owner); }
                set { FontProvider.SetSize(this.owner, value); }
            }

            bool IFont.Strikeout
            {
                get { return FontProvider.GetStrikeout(this.owner); }
                set { FontProvider.SetStrikeout(this.owner, value); }
            }

            FontStyle IFont.Style
            {
                get { return FontProvider.GetStyle(this.owner); }
                set { FontProvider.SetStyle(this.owner, value); }
            }

            bool IFont.Underline
            {
                get { return FontProvider.GetUnderline(this.owner); }
                set { FontProvider.SetUnderline(this.owner, value); }
            }

            Font IFont.ToGdiFont()
            {
                return FontProvider.ToGdiFont(this.owner);
            }

            Image IBackgroundImage.ImageData
            {
                get { return BackgroundImageProvider.GetImageData(this.owner); }
                set { BackgroundImageProvider.SetImageData(this.owner, value); }
            }

            string IBackgroundImage.MimeType
            {
                get { return BackgroundImageProvider.GetMimeType(this.owner); }
                set { BackgroundImageProvider.SetMimeType(this.owner, value); }
            }

            BackgroundRepeat IBackgroundImage.Repeat
            {
                get { return BackgroundImageProvider.GetRepeat(this.owner); }
                set { BackgroundImageProvider.SetRepeat(this.owner, value); }
            }

            Color IBorderColor.Default
            {
                get { return BorderColorProvider.GetDefault(this.owner); }
                set { BorderColorProvider.SetDefault(this.owner, value); }
            }

            Color IBorderColor.Left
            {
                get { return BorderColorProvider.GetLeft(this.owner); }
                set { BorderColorProvider.SetLeft(this.owner, value); }
            }

            Color IBorderColor.Right
            {
                get { return BorderColorProvider.GetRight(this.owner); }
                set { BorderColorProvider.SetRight(this.owner, value); }
            }

            Color IBorderColor.Top
            {
                get { return BorderColorProvider.GetTop(this.owner); }
                set { BorderColorProvider.SetTop(this.owner, value); }
            }

            Color IBorderColor.Bottom
            {
                get { return BorderColorProvider.GetBottom(this.owner); }
                set { BorderColorProvider.SetBottom(this.owner, value); }
            }

            BorderType IBorderStyle.Default
            {
                get { return BorderStyleProvider.GetDefault(this.owner); }
                set { BorderStyleProvider.SetDefault(this.owner, value); }
            }

            BorderType IBorderStyle.Left
            {
                get { return BorderStyleProvider.GetLeft(this.owner); }
                set { BorderStyleProvider.SetLeft(this.owner, value); }
            }

            BorderType IBorderStyle.Right
            {
                get { return BorderStyleProvider.GetRight(this.owner); }
                set { BorderStyleProvider.SetRight(this.owner, value); }
            }

            BorderType IBorderStyle.Top
            {
                get { return BorderStyleProvider.GetTop(this.owner); }
                set { BorderStyleProvider.SetTop(this.owner, value); }
            }

            BorderType IBorderStyle.Bottom
            {
                get { return BorderStyleProvider.GetBottom(this.owner); }
                set { BorderStyleProvider.SetBottom(this.owner, value); }
            }

            Unit IBorderWidth.Default
            {
                get { return BorderWidthProvider.GetDefault(this.owner); }
                set { BorderWidthProvider.SetDefault(this.owner, value); }
            }

            Unit IBorderWidth.Left
            {
                get { return BorderWidthProvider.GetLeft(this.owner); }
                set { BorderWidthProvider.SetLeft(this.owner, value); }
            }

            Unit IBorderWidth.Right
            {
                get { return BorderWidthProvider.GetRight(this.owner); }
                set { BorderWidthProvider.SetRight(this.owner, value); }
            }

            Unit IBorderWidth.Top
            {
                get { return BorderWidthProvider.GetTop(this.owner); }
                set { BorderWidthProvider.SetTop(this.owner, value); }
            }

            Unit IBorderWidth.Bottom
            {
                get { return BorderWidthProvider.GetBottom(this.owner); }
                set { BorderWidthProvider.SetBottom(this.owner, value); }
            }

            Unit IPadding.Left
            {
                get { return PaddingProvider.GetLeft(this.owner); }
                set { PaddingProvider.SetLeft(this.owner, value); }
            }

            Unit IPadding.Right
            {
                get { return PaddingProvider.GetRight(this.owner); }
                set { PaddingProvider.SetRight(this.owner, value); }
            }

            Unit IPadding.Top
            {
                get { return PaddingProvider.GetTop(this.owner); }
                set { PaddingProvider.SetTop(this.owner, value); }
            }

            Unit IPadding.Bottom
            {
                get { return PaddingProvider.GetBottom(this.owner); }
                set { PaddingProvider.SetBottom(this.owner, value); }
            }
        }
    }
}
