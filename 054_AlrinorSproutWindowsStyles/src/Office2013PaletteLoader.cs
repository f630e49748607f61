/*
 * Sets the shared Telerik Office2013 theme palette to a custom preset: it loads the White colour
 * variation as a base, then overwrites its colours, font family and font sizes one property at a
 * time. Office2013Palette.Palette is static, so the changes reach every control that reads the
 * Office2013 palette. Any palette property not assigned here keeps its value from the White
 * preset.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;






namespace Alrinor.Sprout.Windows.Styles
{
    public class Office2013PaletteLoader
    {
        // code to introduce customization
        public static void LoadCustomPreset()
        {
            // This must run before the assignments below, because loading a preset resets the
            // palette's colours and would undo any custom values set earlier.
            Office2013Palette.LoadPreset(Office2013Palette.ColorVariation.White);
            // Color.FromArgb takes alpha, red, green and blue in that order, and every colour here
            // uses alpha 255, so all of them are fully opaque.
            Office2013Palette.Palette.AccentColor = Color.FromArgb(255, 88, 88, 88);
            Office2013Palette.Palette.AccentMainColor = Color.FromArgb(255, 247, 229, 123);
            Office2013Palette.Palette.BasicColor = Color.FromArgb(255, 253, 253, 253);
            Office2013Palette.Palette.EffectAccentHighColor = Color.FromArgb(255, 246, 226, 121);
            Office2013Palette.Palette.EffectAccentLowColor = Color.FromArgb(255, 255, 245, 198);
            Office2013Palette.Palette.EffectHighColor = Color.FromArgb(255, 92, 107, 113);
            Office2013Palette.Palette.EffectLowColor = Color.FromArgb(255, 94, 125, 136);
            Office2013Palette.Palette.HighDarkColor = Color.FromArgb(255, 128, 128, 128);
            Office2013Palette.Palette.HighLightColor = Color.FromArgb(255, 206, 206, 206);
            Office2013Palette.Palette.InvertedColor = Color.FromArgb(255, 51, 51, 51);
            Office2013Palette.Palette.LowDarkColor = Color.FromArgb(255, 169, 169, 169);
            Office2013Palette.Palette.LowLightColor = Color.FromArgb(255, 94, 94, 94);
            Office2013Palette.Palette.LowLightMainColor = Color.FromArgb(255, 241, 241, 241);
            Office2013Palette.Palette.MainColor = Color.FromArgb(255, 255, 255, 255);
            Office2013Palette.Palette.MediumDarkColor = Color.FromArgb(255, 128, 128, 128);
            Office2013Palette.Palette.MediumLightColor = Color.FromArgb(255, 234, 234, 234);
            Office2013Palette.Palette.StrongColor = Color.FromArgb(255, 63, 63, 63);
            Office2013Palette.Palette.ValidationColor = Color.FromArgb(255, 255, 0, 0);
            // The font family is resolved by name, so it depends on a font called Arial being
            // available at render time.
            Office2013Palette.Palette.FontFamily = new System.Windows.Media.FontFamily("Arial");
            // All six size steps, from XL down to XXS, are set to 12, so text at every size level
            // renders the same.
            Office2013Palette.Palette.FontSizeXL = 12;
            Office2013Palette.Palette.FontSizeL = 12;
            Office2013Palette.Palette.FontSize = 12;
            Office2013Palette.Palette.FontSizeS = 12;
            Office2013Palette.Palette.FontSizeXS = 12;
            Office2013Palette.Palette.FontSizeXXS = 12;
        }
    }
}
