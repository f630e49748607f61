/*
 * Turns strings into vertex and index arrays for vector text. A nested content reader loads the
 * font from a binary stream: its height, its default advance and a glyph for each character.
 * Outline and Fill share one layout pass, which places each glyph's points at the current pen
 * position. A callback then emits either line-pair indices or triangle indices for those points.
 * The result is a Text holding the vertices, the 16-bit indices and the laid-out width and height.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry.Font
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using SharpDX;
    using SharpDX.Toolkit.Content;
    using SharpDX.Toolkit.Graphics;

    /// <summary>
    /// A font of vector glyphs that lays out a string as outlines (line list) or as filled
    /// shapes (triangle list). Characters the font has no glyph for take the default advance and
    /// draw nothing.
    /// </summary>
    [ContentReader(typeof(VectorFontReader))]
    internal sealed class VectorFont
    {
        private readonly Dictionary<char, VectorGlyph> glyphs;

        public VectorFont(float height, float defaultAdvance, Dictionary<char, VectorGlyph> glyphs)
        {
            this.Height = height;
            this.DefaultAdvance = defaultAdvance;
            // A null dictionary is refused here, so Layout can look glyphs up without checking.
            this.glyphs = glyphs ?? throw new ArgumentNullException(nameof(glyphs));
        }

        public float Height { get; }

        public float DefaultAdvance { get; }

        public Text Outline(string value)
        {
            // Each contour is a closed loop: point i joins point i+1, and the modulo joins the
            // last point back to the first. A 4-point contour starting at vertex 10 gives the
            // pairs 10-11, 11-12, 12-13 and 13-10.
            return this.Layout(value, (glyph, first, indices) =>
            {
                var start = first;
                foreach (var contour in glyph.Contours)
                {
                    for (var i = 0; i < contour.Length; i++)
                    {
                        indices.Add((short)(start + i));
                        indices.Add((short)(start + ((i + 1) % contour.Length)));
                    }

                    // Layout appended the contour points back to back, so the next contour starts
                    // right after this one's points.
                    start += contour.Length;
                }
            });
        }

        public Text Fill(string value)
        {
            // Glyph triangle indices count from the glyph's first flattened contour point, so they
            // are shifted by first, that point's index in the vertex list.
            return this.Layout(value, (glyph, first, indices) => indices.AddRange(glyph.Triangles.Select(i => (short)(first + i))));
        }

        /// <summary>
        /// Lines are stacked downwards by the font height, and the widest line gives the width.
        /// </summary>
        private Text Layout(string value, Action<VectorGlyph, int, List<short>> addIndices)
        {
            var vertices = new List<VertexPositionNormalTexture>();
            // Indices are stored as short, so vertex numbers for a whole laid-out string must stay
            // within the 16-bit range.
            var indices = new List<short>();
            // Null becomes one empty line. CRLF is folded to LF before splitting, so "A\r\nB"
            // gives two lines without a stray CR.
            var lines = (value ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            var width = 0.0f;
            for (var line = 0; line < lines.Length; line++)
            {
                var x = 0.0f;
                var y = -line * this.Height;
                foreach (var character in lines[line])
                {
                    VectorGlyph glyph;
                    if (!this.glyphs.TryGetValue(character, out glyph))
                    {
                        // A missing glyph only moves the pen, which leaves a gap.
                        x += this.DefaultAdvance;
                        continue;
                    }

                    var first = vertices.Count;
                    foreach (var point in glyph.Contours.SelectMany(c => c))
                    {
                        // The position adds the pen offset, while the texture coordinate is the
                        // glyph-local point itself. The normal is +Z because the text is flat.
                        vertices.Add(new VertexPositionNormalTexture(new Vector3(x + point.X, y + point.Y, 0.0f), Vector3.UnitZ, point));
                    }

                    addIndices(glyph, first, indices);
                    x += glyph.Advance;
                }

                // The width is the pen's final x on the widest line. Lines ending at 3 and 5 give
                // width 5.
                width = Math.Max(width, x);
            }

            // The height counts every line, including empty ones, so "A\n" is two lines tall.
            return new Text(vertices.ToArray(), indices.ToArray(), width, lines.Length * this.Height);
        }

        /// <summary>
        /// Reads a font: height and default advance (floats), the glyph count, and per glyph its
        /// character (UTF-16), advance, contours (point count, then x/y pairs) and fill triangles
        /// (index count, then 16-bit indices). An empty stream gives a font without glyphs.
        /// </summary>
        private sealed class VectorFontReader : IContentReader
        {
            public object ReadContent(ContentManager contentManager, string assetName, Stream stream, object options)
            {
                var glyphs = new Dictionary<char, VectorGlyph>();
                if (stream.Length == 0)
                {
                    // An empty stream gives height 1 and default advance 0.5, so every character
                    // simply moves the pen by 0.5.
                    return new VectorFont(1.0f, 0.5f, glyphs);
                }

                // Disposing the BinaryReader also closes the stream it was given.
                using (var reader = new BinaryReader(stream))
                {
                    var height = reader.ReadSingle();
                    var defaultAdvance = reader.ReadSingle();
                    var glyphCount = reader.ReadInt32();
                    for (var g = 0; g < glyphCount; g++)
                    {
                        var character = (char)reader.ReadUInt16();
                        var advance = reader.ReadSingle();
                        var contours = new Vector2[reader.ReadInt32()][];
                        for (var c = 0; c < contours.Length; c++)
                        {
                            contours[c] = new Vector2[reader.ReadInt32()];
                            for (var p = 0; p < contours[c].Length; p++)
                            {
                                contours[c][p] = new Vector2(reader.ReadSingle(), reader.ReadSingle());
                            }
                        }

                        var triangles = new short[reader.ReadInt32()];
                        for (var t = 0; t < triangles.Length; t++)
                        {
                            triangles[t] = reader.ReadInt16();
                        }

                        // A later glyph for the same character replaces the earlier one.
                        glyphs[character] = new VectorGlyph(advance, contours, triangles);
                    }

                    return new VectorFont(height, defaultAdvance, glyphs);
                }
            }
        }
    }
}
