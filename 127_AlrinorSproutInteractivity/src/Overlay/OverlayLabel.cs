/*
 * Holds a label's text and overlay style, both captured once at construction, and builds the WPF
 * FormattedText for drawing it only when it is first read. The constructor reads the lazy text at
 * once and wraps the formatting in a Lazy. ReleaseResources swaps in a fresh Lazy, so the cached
 * FormattedText is dropped and rebuilt on the next read. The static helpers unpack a style into
 * flow direction, typeface, brush and size.
 */
namespace Alrinor.Sprout.Interactivity.Overlay
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media.Contracts;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    ///   A snapshot of a feature label for on-off rendering.
    /// </summary>
    public sealed class OverlayLabel : OverlayShape
    {
        public static readonly Typeface DefaultFont = new Typeface("Arial");

        #region Fields

        private readonly IOverlayStyle style;

        private readonly string text;

        private Lazy<FormattedText> formattedText;

        #endregion

        #region Constructors and Destructors

        public OverlayLabel(Lazy<string> text, IPoint3 position, IPredefinedLayer predefinedLayer)
            : base(position, predefinedLayer)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            this.style = predefinedLayer.OverlayStyle;
            // Forcing the lazy text here fixes the label's content, so later rebuilds format the
            // same string.
            this.text = text.Value;

            this.CreateResources();
        }

        #endregion

        public FormattedText FormattedText
        {
            get { return this.formattedText.Value; }
        }

        #region Public Methods and Operators

        public static FormattedText CreateFormattedText(string text, IOverlayStyle overlayStyle)
        {
            if (overlayStyle == null) throw new ArgumentNullException("overlayStyle");
            // Null or empty text yields null, so the FormattedText property can return null.
            if (string.IsNullOrEmpty(text)) return null;
            return CreateFormattedText(
                text, 
                overlayStyle.FlowDirection(), 
                overlayStyle.Typeface(), 
                overlayStyle.Brush(), 
                overlayStyle.FontSize);
        }

        public static FormattedText CreateFormattedText(
            string text, 
            FlowDirection flowDirection, 
            Typeface typeface, 
            Brush brush, 
            int fontSize)
        {
            if (typeface == null)
            {
                throw new ArgumentNullException("typeface");
            }

            if (brush == null)
            {
                throw new ArgumentNullException("brush");
            }

            // Zero or negative sizes are rejected before FormattedText is built.
            if (fontSize <= 0)
            {
                throw new ArgumentNullException("fontSize");
            }

            // The culture is read each time text is built, so a rebuild after ReleaseResources
            // uses whatever UI culture is current then.
            return new FormattedText(text, CultureInfo.CurrentUICulture, flowDirection, typeface, fontSize, brush);
        }

        public override void ReleaseResources()
        {
            this.CreateResources();
        }

        #endregion

        #region Methods

        private void CreateResources()
        {
            this.formattedText = new Lazy<FormattedText>(() => CreateFormattedText(this.text, this.style));
        }

        #endregion
    }
}
