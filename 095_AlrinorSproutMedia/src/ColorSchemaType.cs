/*
 * Names kinds of color scheme, from Triadic or Square to the progressive kinds and Custom;
 * Monochromatic is the zero default.
 */
namespace Alrinor.Sprout.Media
{
  public enum ColorSchemaType
  {
    Monochromatic,
    Analogous,
    Complementary,
    SplitAnalogous,
    SplitComplementary,
    Triadic,
    Tetradic,
    Square,
    Custom,
    Gradient,
    Neutral,
    ContrastingProgressive,
    ShadesProgressive,
    TintsProgressive,
    WarmCoolProgressive,
  }
}
