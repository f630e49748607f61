/*
 * Orders PointRole values by a scaled integer instead of their raw enum value, through one lazily
 * created shared instance.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom
{
  using System;

  public sealed class PointRoleComparer : IComparer<PointRole>
  {
    [NonSerialized]
    private static readonly Lazy<PointRoleComparer> InstanceFactory = new Lazy<PointRoleComparer>(() => new PointRoleComparer());

    public static PointRoleComparer Instance
    {
      get { return PointRoleComparer.InstanceFactory.Value; }
    }

    public int Compare(PointRole x, PointRole y)
    {
      int a = PointRoleComparer.ToInt(x);
      return a.CompareTo(PointRoleComparer.ToInt(y));
    }

    internal static int ToInt(PointRole pointRole)
    {
      int result = (int) pointRole;
      if (result < 1000)
      {
        // Values under 1000 are scaled by ten, so 150 becomes 1500 and sorts after 1200, while 101
        // becomes 1010 and sorts after 1000.
        result *= 10;
      }
      return result;
    }
  }
}
