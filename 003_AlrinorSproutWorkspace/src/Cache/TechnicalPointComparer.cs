using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Workspace.Cache
{
    /// <summary>
    /// Orders the technical points of one abstract point so that the one that represents it sorts first:
    /// the higher point role first, then the later point (see QueryCache.GetTechnicalPointOrder).
    /// Objects that are not technical points sort last.
    /// </summary>
    internal sealed class TechnicalPointComparer : IComparer<object>
    {
        public static readonly TechnicalPointComparer Instance = new TechnicalPointComparer();

        public int Compare(object x, object y)
        {
            var first = x as ITechnicalPoint;
            var second = y as ITechnicalPoint;
            if (first == null || second == null)
                return first != null ? -1 : second != null ? 1 : 0;
            int byRole = second.PointRole.CompareTo(first.PointRole);
            return byRole != 0 ? byRole : second.DateTime.CompareTo(first.DateTime);
        }
    }
}
