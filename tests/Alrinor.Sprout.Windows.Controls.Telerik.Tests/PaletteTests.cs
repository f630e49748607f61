/*
 * Checks how a palette built on a color wheel recomputes its hues when BaseAngle changes, for a
 * complementary schema and a gradient schema, both starting from pure red at hue 0.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Tests
{
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;

    using Xunit;

    public class PaletteTests
    {
        [Fact]
        public void ComplementaryPaletteFollowsItsBaseAngle()
        {
            var palette = Palette.Create(new RGBColorWheel(), Color.FromRgb(255, 0, 0), ColorSchemaType.Complementary, 2, 1, 1);

            Assert.Equal(2, palette.MaxVectorIndex);
            Assert.Equal(0, palette.Colors[0].AHSB.H, 1);
            Assert.Equal(180, palette.Colors[1].AHSB.H, 1);

            // 480 wraps to 120 (480 − 360), so the complementary pair moves to hues 120 and 300
            // (120 + 180).
            palette.BaseAngle = 480;

            Assert.Equal(120, palette.BaseAngle, 6);
            Assert.Equal(120, palette.Colors[0].AHSB.H, 1);
            Assert.Equal(300, palette.Colors[1].AHSB.H, 1);
        }

        [Fact]
        public void GradientPaletteKeepsTheHuesItIsGiven()
        {
            var palette = Palette.Create(new RGBColorWheel(), Color.FromRgb(255, 0, 0), ColorSchemaType.Gradient, 2, 1, 1);

            // Unlike the complementary case, both gradient colors stay at hue 0 after the base
            // angle moves to 90.
            palette.BaseAngle = 90;

            Assert.Equal(0, palette.Colors[0].AHSB.H, 1);
            Assert.Equal(0, palette.Colors[1].AHSB.H, 1);
        }
    }
}
