/*
 * Exercises colour ramps: blending and discrete lookup between stops, clamping of values outside
 * the stops, rescaling stop positions onto 0..1, predefined palette ramps and their lookup by
 * palette name, named-colour lookup by ARGB value, and qualitative palette sizes.
 */
using System.Linq;
using Xunit;

namespace Alrinor.Sprout.Media.Tests
{
    public class ColorRampTests
    {
        /// <summary>
        /// The stops are passed with white first and black second, so every test here also runs on
        /// a ramp whose input is not in position order.
        /// </summary>
        private static ColorRamp BlackToWhite() => new ColorRamp("bw", new[]
        {
            ColorRampItem.FromColorAndPosition(Color.White, 1),
            ColorRampItem.FromColorAndPosition(Color.Black, 0),
        });

        [Fact]
        public void Interpolate_BlendsBetweenNeighbouringStops()
        {
            // Halfway between black (0) and white (255) is 127.5 per channel; the expected 127
            // shows the fraction is dropped rather than rounded up.
            var color = BlackToWhite().Interpolate(0.5, 1, 0);

            Assert.Equal(new byte[] { 127, 127, 127 }, new[] { color.R, color.G, color.B });
        }

        [Fact]
        public void Discrete_AndOutOfRangeValues_TakeTheNearestStopAtOrAbove()
        {
            var ramp = BlackToWhite();

            // 0.3 lies between the stops at 0 and 1; Discrete takes the stop at or above it,
            // white, with no blending.
            Assert.Equal(Color.White, ramp.Discrete(0.3, 1, 0));
            // 7 is above the highest stop and -3 below the lowest, so each comes back as that end
            // stop's colour.
            Assert.Equal(Color.White, ramp.Interpolate(7, 1, 0));
            Assert.Equal(Color.Black, ramp.Interpolate(-3, 1, 0));
        }

        [Fact]
        public void CreateNormalized_MapsStopsOntoZeroToOne()
        {
            var ramp = new ColorRamp(new[]
            {
                ColorRampItem.FromColorAndPosition(Color.Red, 10),
                ColorRampItem.FromColorAndPosition(Color.Green, 20),
                ColorRampItem.FromColorAndPosition(Color.Blue, 30),
            });

            var normalized = ColorRamp.CreateNormalized(ramp);

            // Each position p becomes (p - 10) / (30 - 10): 10, 20 and 30 give 0, 0.5 and 1.
            Assert.Equal(new[] { 0, 0.5, 1 }, normalized.Select(i => i.Position));
        }

        [Fact]
        public void PredefinedRamps_AreBuiltFromTheirPalettes()
        {
            Assert.Equal(ColorBrewer.Blues, ColorRamps.BlueScale.Name);
            Assert.True(ColorRamps.BlueScale.Count > 2);
            Assert.True(ColorRamps.TryGetColorRamp(ColorBrewer.RdBu, out var ramp));
            // The lookup by name returns the same instance as the static property, not a new ramp.
            Assert.Same(ColorRamps.BlueWhiteRedScale, ramp);
            Assert.False(ColorRamps.TryGetColorRamp("NoSuchRamp", out _));
        }

        [Fact]
        public void KnownColor_IsFoundByItsHexadecimalForm()
        {
            Assert.True(KnownColor.IsKnownColor(Color.FromArgb(255, 0xF0, 0xF8, 0xFF)));
            Assert.Equal("AliceBlue", KnownColor.GetKnownColorName(Color.FromArgb(255, 0xF0, 0xF8, 0xFF)));
            // Alpha 128 is part of the match, so a half-transparent red is not a known colour.
            Assert.False(KnownColor.IsKnownColor(Color.FromArgb(128, 255, 0, 0)));
        }

        [Fact]
        public void QualitativePalette_GivesTheRequestedNumberOfColours()
        {
            Assert.True(ColorBrewer.TryGetColors("Set1", 3, out var colors));

            Assert.Equal(3, colors.Count);
        }
    }
}
