/*
 * Supplies a lazily built color list, cached after the first read: a fully transparent white
 * followed by a coarse grid of opaque RGB colors.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls
{
    public static class RadColorPalette
    {
        private static ICollection<Color> colorPalette;

        public static ICollection<Color> ColorPalette
        {
            get
            {
                if (colorPalette == null)
                {
                    colorPalette = new List<Color>
                    {
                        Color.FromArgb(0, 255, 255, 255)
                    };
                    // Each channel steps 0, 64, 128, 192 (256 fails the bound), giving 4×4×4 = 64
                    // opaque colors with blue varying fastest; 65 entries in all.
                    for (var k0 = 0; k0 <= 255; k0 += 64)
                    {
                        for (var k1 = 0; k1 <= 255; k1 += 64)
                        {
                            for (var k2 = 0; k2 <= 255; k2 += 64)
                            {
                                colorPalette.Add(Color.FromArgb(255, (byte)k0, (byte)k1, (byte)k2));
                            }
                        }
                    }
                }
                return colorPalette;
            }
        }
    }
}
