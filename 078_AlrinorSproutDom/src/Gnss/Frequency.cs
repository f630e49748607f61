/*
 * Enumerates GNSS signal frequency bands, with zero meaning Unknown.
 */
#pragma warning disable 3009
using System;

namespace Alrinor.Sprout.Dom.Gnss
{
  [Flags]
  public enum Frequency
  {
    Unknown = 0,
    L1 = 1,
    L2 = 2,
    L5 = 3,
    E5b = 4,
    E5ab = 5,
    E6 = 6
  }
}
