/*
 * Builds one-pixel-high textures for dashed strokes, with white pixels for dashes and fully
 * transparent ones for gaps. Patterns come either from an int bit mask or from a comma-separated
 * list of dash and gap lengths, and each kind is cached in its own lazily created concurrent
 * dictionary. A cached entry holds PNG bytes and creates its GPU texture on first access. The int
 * cache starts with four prebuilt patterns. When the content manager disposes a resource, both
 * caches are replaced if either holds entries, so textures are rebuilt on demand.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Math;
using NLog;
using SharpDX.Toolkit.Graphics;
using Color = System.Drawing.Color;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using ResourceUsage = SharpDX.Direct3D11.ResourceUsage;
using Texture2D = SharpDX.Toolkit.Graphics.Texture2D;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaStrokePatternTextures
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly Color Transparent = Color.FromArgb(0, 0, 0, 0);

        /// <summary>
        /// Keyed by the definition text after the literal "StrokePatternDefinition" is removed.
        /// </summary>
        private Lazy<ConcurrentDictionary<string, XnaStrokePatternTexture>> strokePatternDefinitionTextures;

        private Lazy<ConcurrentDictionary<int, XnaStrokePatternTexture>> strokePatternTextures;

        private static readonly XnaStrokePatternTextures Instance0 = new XnaStrokePatternTextures();

        private XnaStrokePatternTextures()
        {
            InitializeTexture();
            XnaResourceContentManager.Instance.ResourceDisposing += ResourceDisposing0;
        }

        public static XnaStrokePatternTextures Instance => Instance0;

        public Texture2D FromStrokePattern(int strokePattern)
        {
            var length = strokePattern.StrokePatternLength();
            // Every pattern whose length is 27 or more shares key 0, so whichever such pattern
            // arrives first decides the texture returned for all of them. Under contention,
            // GetOrAdd may run the factory more than once.
            return strokePatternTextures.Value.GetOrAdd(length < 27 ? strokePattern : 0,
                id => CreateStrokePatternTexture(strokePattern, length)).Texture;
        }

        public Texture2D FromStrokePatternDefinition(string strokePatternDefinition)
        {
            // A null definition throws NullReferenceException here. A definition that becomes
            // empty after stripping throws ArgumentNullException from the factory.
            strokePatternDefinition = strokePatternDefinition.Replace("StrokePatternDefinition", string.Empty);
            return strokePatternDefinitionTextures.Value.GetOrAdd(strokePatternDefinition,
                CreateStrokePatternTexture).Texture;
        }

        public SamplerState Sampler(GraphicsDevice graphicsDevice)
        {
            // Wrap addressing repeats the strip beyond texture coordinates 0 to 1, so the pattern
            // tiles along the stroke.
            return graphicsDevice.SamplerStates.AnisotropicWrap;
        }

        /// <summary>
        /// Positive values append that many set bits and negative values append that many clear
        /// bits, starting at bit 0. The result pairs the bit count (Key) with the mask (Value). For
        /// example, (10, -6) gives Key 16 and Value 1023.
        /// </summary>
        private static KeyValuePair<int, int> CreateStrokePattern(params int[] values)
        {
            var strokePattern = 0;
            var currentBit = 1;
            var bitLength = 0;
            foreach (var value in values)
            {
                if (value > 0)
                {
                    for (var k = 0; k < value; k++)
                    {
                        strokePattern |= currentBit;
                        currentBit <<= 1;
                        bitLength++;
                    }
                }
                else
                {
                    for (var k = 0; k < -value; k++)
                    {
                        currentBit <<= 1;
                        bitLength++;
                    }
                }
            }

            // The check runs only after all bits are written, so overlong input still fails even
            // though shifts past bit 31 are lost.
            if (bitLength > 32)
            {
                throw new InvalidOperationException("Could not create stroke pattern.");
            }

            return new KeyValuePair<int, int>(bitLength, strokePattern);
        }

        private static XnaStrokePatternTexture CreateStrokePatternTexture(int strokePattern, int length)
        {
            using (var bitmap = new Bitmap(length, 1, PixelFormat.Format32bppArgb))
            {
                // Pixels are filled from the right using the lowest bit first, so bit 0 lands on
                // the last pixel. With mask 1023 and length 16, pixels 0 to 5 are transparent and
                // pixels 6 to 15 are white.
                for (var i = length - 1; i >= 0; i--)
                {
                    bitmap.SetPixel(i, 0, (strokePattern & 1) > 0 ? Color.White : Transparent);
                    strokePattern = strokePattern >> 1;
                }

                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return new XnaStrokePatternTexture(stream.ToArray());
                }
            }
        }

        private static XnaStrokePatternTexture CreateStrokePatternTexture(string strokePatternDefinition)
        {
            if (string.IsNullOrEmpty(strokePatternDefinition))
            {
                throw new ArgumentNullException("strokePatternDefinition");
            }

            Logger.Info("Creating StrokePattern for {0}.", strokePatternDefinition);

            var min = double.MaxValue;
            var maxDash = 0.0;
            var values = new List<double>(8);
            foreach (var substring in strokePatternDefinition.Split(','))
            {
                // Entries that are not numbers, including blank ones, are skipped silently.
                if (!double.TryParse(substring, NumberStyles.Number, CultureInfo.InvariantCulture, out var result))
                {
                    continue;
                }

                // A zero becomes a one-unit dash and is added on its own, without merging into a
                // preceding dash.
                if (System.Math.Abs(result) <= double.Epsilon)
                {
                    result = 1.0;
                }
                else if (values.Count > 0 && System.Math.Sign(values[values.Count - 1]) == System.Math.Sign(result))
                {
                    // Merge successive spaces or dashes
                    result = values[values.Count - 1] += result;
                    if (result > 0.0)
                    {
                        min = System.Math.Min(min, result);
                    }
                    else
                    {
                        maxDash = System.Math.Max(maxDash, -result);
                    }

                    continue;
                }

                values.Add(result);
                if (result > 0.0)
                {
                    min = System.Math.Min(min, result);
                }
                else
                {
                    maxDash = System.Math.Max(maxDash, -result);
                }
            }

            // maxDash holds the largest gap magnitude and min the smallest dash seen. With no dash
            // at all, or a gap over 80 times the smallest dash, the whole pattern becomes a single
            // white pixel.
            if (min >= double.MaxValue || maxDash / min > 80.0)
            {
                // empty, or too high max/min ratio
                values = new List<double> { 1.0 };
            }

            // The shortest segment, capped at 1.0, becomes one pixel, so scaling happens only when
            // some length is below 1. Example "1,-0.4": increment 0.4 gives 2.5 and -1, and
            // Math.Round's round-half-to-even turns 2.5 into 2, for 3 pixels.
            var increment = System.Math.Min(values.Select(System.Math.Abs).Min(), 1.0);
            var strokePatternLength = 0;
            for (var i = 0; i < values.Count; i++)
            {
                var newValue = (int)System.Math.Round(values[i] / increment);
                values[i] = newValue;
                strokePatternLength += System.Math.Abs(newValue);
            }

            Logger.Debug(() => "Resulting stroke pattern: " + string.Join(",", values.Select(v => FastConvert.ToString((int)v)).ToArray()));

            // The width equals the sum of the rounded magnitudes, and segments are drawn in input
            // order.
            using (var bitmap = new Bitmap(strokePatternLength, 1, PixelFormat.Format32bppArgb))
            {
                var offset = 0;
                foreach (var v in values)
                {
                    var dashOrSpace = v > 0.0;
                    var length = (int)System.Math.Abs(v);
                    for (var j = 0; j < length; j++)
                    {
                        bitmap.SetPixel(offset++, 0, dashOrSpace ? Color.White : Transparent);
                    }
                }

                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return new XnaStrokePatternTexture(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Replacing both Lazy fields drops every cached entry at once; the default Lazy
        /// constructor yields an empty dictionary.
        /// </summary>
        private void InitializeTexture()
        {
            strokePatternTextures = new Lazy<ConcurrentDictionary<int, XnaStrokePatternTexture>>(() =>
            {
                var strokePatterns = new ConcurrentDictionary<int, XnaStrokePatternTexture>();

                var sp1 = CreateStrokePattern(10, -6);
                var sp2 = CreateStrokePattern(2, -4);
                var sp3 = CreateStrokePattern(10, -4, 2, -4);
                var sp4 = CreateStrokePattern(10, -4, 2, -4, 2, -4);
                // These four keys return textures drawn from the value lists above, not from the
                // key's own bits.
                strokePatterns.TryAdd(0xF0F0, CreateStrokePatternTexture(sp1.Value, sp1.Key));
                strokePatterns.TryAdd(0xAAAA, CreateStrokePatternTexture(sp2.Value, sp2.Key));
                strokePatterns.TryAdd(0xF2F2, CreateStrokePatternTexture(sp3.Value, sp3.Key));
                strokePatterns.TryAdd(0xFAFA, CreateStrokePatternTexture(sp4.Value, sp4.Key));

                return strokePatterns;
            });
            strokePatternDefinitionTextures =
                new Lazy<ConcurrentDictionary<string, XnaStrokePatternTexture>>();
        }

        // ReSharper disable once ArrangeTypeMemberModifiers
        void ResourceDisposing0(object s, ResourceDisposingEventArgs e)
        {
            // && binds tighter than ||, so either cache holding created entries triggers the
            // reset. The resource name is never checked.
            if (strokePatternTextures.IsValueCreated && strokePatternTextures.Value.Count > 0 ||
                strokePatternDefinitionTextures.IsValueCreated && strokePatternDefinitionTextures.Value.Count > 0)
            {
                InitializeTexture();
            }
        }

        /// <summary>
        /// Copies of this struct share the same Lazy, so the texture is created once, with the
        /// current device and immutable usage, when Texture is first read.
        /// </summary>
        private struct XnaStrokePatternTexture
        {
            private readonly Lazy<Texture2D> texture;

            public XnaStrokePatternTexture(byte[] image)
            {
                texture = new Lazy<Texture2D>(() => Texture2D.New(
                    XnaGraphicsDeviceService.Instance.GraphicsDevice,
                    SharpDX.Toolkit.Graphics.Image.Load(image),
                    TextureFlags.ShaderResource,
                    ResourceUsage.Immutable));
            }

            public Texture2D Texture => texture.Value;
        }
    }
}
