/*
 * Selects one color channel: alpha, red, green, blue, hue, saturation, brightness or luminance.
 */
namespace Alrinor.Sprout.Media
{
  public enum ColorComponentType
  {
    Alpha,
    Red,
    Green,
    Blue,
    Hue,
    Saturation,
    Brightness,
    Luminance,
  }
}
