/*
 * Correction network methods for a GNSS network; zero is Unknown, the default.
 */
#pragma warning disable 3009

namespace Alrinor.Sprout.Dom.Gnss
{
  public enum NetworkKind
  {
    Unknown = 0,
    VRS = 1,
    FKP = 2,
    Nearest = 3,
    iMax = 4,
    Max = 5
  }
}
