/*
 * Loads a fixed set of vector fonts once into a process-wide singleton. It turns a Label into
 * outlined or filled text geometry using the font named on the label, and a null or empty name
 * falls back to a default font.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaFontsManager
    {
        private readonly string[] fontNames;
        private readonly Dictionary<string, Font.VectorFont> fonts;
        /// <summary>
        /// Created in the static constructor, so all five fonts load on first use of the type; a
        /// load failure there surfaces as a TypeInitializationException and leaves the type
        /// unusable.
        /// </summary>
        private static readonly XnaFontsManager instance;

        static XnaFontsManager()
        {
            XnaFontsManager.instance = new XnaFontsManager();
        }

        private XnaFontsManager()
        {
            this.fontNames =
                new string[] { "Arial", "Baskerville", "BlissSSK", "CourierNew", "TimesRoman" };
            this.fonts = new Dictionary<string, Font.VectorFont>();

            foreach (var fontName in this.fontNames)
            {
                var font = XnaResourceContentManager.Instance.Load<Font.VectorFont>(fontName);

                this.fonts.Add(fontName, font);
            }

            // The empty-string key aliases BlissSSK, so labels without a font name still resolve
            // to a font.
            this.fonts.Add(string.Empty, this.fonts["BlissSSK"]);
        }

        public static XnaFontsManager Instance
        {
            get { return XnaFontsManager.instance; }
        }

        public Font.Text Render(Label label)
        {
            if (label == null)
            {
                throw new ArgumentNullException("label");
            }

            Font.VectorFont font;

            // The dictionary uses the default ordinal string comparer, so font names must match
            // case exactly; a null FontName is mapped to the empty key and therefore to BlissSSK.
            if (this.fonts.TryGetValue(label.FontName ?? string.Empty, out font) == false)
            {
                throw new InvalidOperationException(
                    @"The requested font is not available in this geometry layer. Try to use a " +
                    @"different font of the supported collection.");
            }

            // Only Outlined and Filled are rendered; any other TextStyle throws
            // InvalidOperationException.
            switch (label.TextStyle)
            {
            case TextStyle.Outlined:
            {
                return font.Outline(label.Text);
            }
            case TextStyle.Filled:
            {
                return font.Fill(label.Text);
            }
            default:
            {
                throw new InvalidOperationException(
                    @"The requested text style is not implemented, yet. Try another text render style.");
            }
            }
        }
    }
}
