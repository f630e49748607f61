/*
 * Satellite constellations as power-of-two bit flags, so several can combine.
 */
#pragma warning disable 3009
using System;

namespace Alrinor.Sprout.Dom.Gnss
{
  [Flags]
  public enum GNSSKind
  {
    Unknown = 0,
    GPS = 1,
    Glonass = 2,
    Galileo = 4,
    Beidou = 8,
    SBAS = 16
  }
}
