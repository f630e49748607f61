/*
 * Checks how the palette lists are filled from the indexed colours. MainColors holds 240 entries,
 * from ColorIndex10 at position 0 to ColorIndex249 at position 239, which is 249 − 10 + 1 colours
 * in index order.
 */
using System.Windows.Media;
using Xunit;
using Palette = Alrinor.Sprout.Windows.Assets.Colors.Colors;

namespace Alrinor.Sprout.Windows.Assets.Colors.Tests
{
    public class ColorsTests
    {
        [WpfFact]
        public void PaletteListsFollowTheIndexedColours()
        {
            Assert.Equal(Color.FromRgb(255, 0, 0), Palette.ColorIndex10);
            Assert.Equal(Palette.ColorIndex50, Palette.BasicColors[4]);
            Assert.Equal(240, Palette.MainColors.Count);
            Assert.Equal(Palette.ColorIndex10, Palette.MainColors[0]);
            Assert.Equal(Palette.ColorIndex249, Palette.MainColors[239]);
            Assert.Equal(Palette.ColorIndex0, Palette.StandardColors[6]);
            Assert.Equal(Palette.ColorIndex7, Palette.StandardColors[9]);
        }
    }
}
