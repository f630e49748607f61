// Stands in for SharpDX.Toolkit.Graphics.SpriteFont: the font's glyph art is not available here, so every
// character takes one fixed cell of half the line spacing.
namespace SharpDX.Toolkit.Graphics
{
    using System;
    using System.IO;
    using System.Linq;
    using SharpDX.Toolkit.Content;

    [ContentReader(typeof(SpriteFontReader))]
    public sealed class SpriteFont
    {
        internal SpriteFont(float lineSpacing)
        {
            this.LineSpacing = lineSpacing;
        }

        public float LineSpacing { get; private set; }

        public Vector2 MeasureString(string text)
        {
            var lines = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            return new Vector2(lines.Max(l => l.Length) * this.LineSpacing / 2, lines.Length * this.LineSpacing);
        }

        private sealed class SpriteFontReader : IContentReader
        {
            public object ReadContent(ContentManager contentManager, string assetName, Stream stream, object options)
            {
                return new SpriteFont(16.0f);
            }
        }
    }
}
