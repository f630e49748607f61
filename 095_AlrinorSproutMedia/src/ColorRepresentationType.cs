/*
 * Picks Argb or Ahsb color representation; Argb, being zero, is the default.
 */
namespace Alrinor.Sprout.Media
{
  public enum ColorRepresentationType
  {
    Argb,
    Ahsb,
  }
}
