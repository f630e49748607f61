// Stands in for Telerik.Windows.Controls.Office2013Palette of Telerik UI for WPF: the colours and font sizes of the Office 2013 theme, which the application sets at start.
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class Office2013Palette
    {
        public enum ColorVariation
        {
            White,
            LightGray,
            DarkGray
        }

        public static Office2013Palette Palette { get; private set; } = new Office2013Palette();

        public ColorVariation Variation { get; private set; }

        public Color AccentColor { get; set; }

        public Color AccentMainColor { get; set; }

        public Color BasicColor { get; set; }

        public Color EffectAccentHighColor { get; set; }

        public Color EffectAccentLowColor { get; set; }

        public Color EffectHighColor { get; set; }

        public Color EffectLowColor { get; set; }

        public Color HighDarkColor { get; set; }

        public Color HighLightColor { get; set; }

        public Color InvertedColor { get; set; }

        public Color LowDarkColor { get; set; }

        public Color LowLightColor { get; set; }

        public Color LowLightMainColor { get; set; }

        public Color MainColor { get; set; }

        public Color MediumDarkColor { get; set; }

        public Color MediumLightColor { get; set; }

        public Color StrongColor { get; set; }

        public Color ValidationColor { get; set; }

        public FontFamily FontFamily { get; set; }

        public double FontSizeXL { get; set; }

        public double FontSizeL { get; set; }

        public double FontSize { get; set; }

        public double FontSizeS { get; set; }

        public double FontSizeXS { get; set; }

        public double FontSizeXXS { get; set; }

        /// <summary>
        /// Starts the palette afresh for the given variation; the caller then sets the colours.
        /// </summary>
        public static void LoadPreset(ColorVariation variation)
        {
            Palette = new Office2013Palette { Variation = variation };
        }
    }
}
