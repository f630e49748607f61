using System;

namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// Point state flags an <see cref="HSPCAttributeFilter"/> includes or excludes points by.
  /// </summary>
  [Flags]
  public enum CSSEFlags
  {
    None = 0
  }
}
