/*
 * Defines value equality for cross-section templates by Name, Description and their component
 * templates, and hands the component comparison to the Sequence helpers with the component
 * template comparer. One shared instance is exposed through Instance, and GetHashCode reads the
 * same fields that AreEqual checks, so equal templates hash alike.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [Serializable]
    public sealed class CrossSectionTemplateComparer : IEqualityComparer<ICrossSectionTemplate>
    {
        /// <summary>
        /// Created on the first read of Instance; the default Lazy mode builds it only once, even
        /// under concurrent access.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<CrossSectionTemplateComparer> InstanceFactory =
          new Lazy<CrossSectionTemplateComparer>(() => new CrossSectionTemplateComparer());
        public static CrossSectionTemplateComparer Instance { get { return InstanceFactory.Value; } }
        public bool Equals(ICrossSectionTemplate x, ICrossSectionTemplate y)
        {
            return AreEqual(x, y);
        }

        public int GetHashCode(ICrossSectionTemplate obj)
        {
            if (obj == null) return 0;
            var result = 17 * 23;
            var nullableResult = default(int?);
            var n = obj.Name;
            nullableResult = n == null ? default(int?) : new int?(n.GetHashCode());
            // A null Name leaves nullableResult empty, so GetValueOrDefault sets result to 0
            // instead of keeping the 391 seed.
            nullableResult = nullableResult.HasValue ? new int?(result + nullableResult.GetValueOrDefault()) : default(int?);
            result = nullableResult.GetValueOrDefault();
            nullableResult = default(int?);
            var d = obj.Description;
            nullableResult = d == null ? default(int?) : new int?(d.GetHashCode());
            // A null Description likewise resets result to 0 and drops the Name term: a Name hash
            // of 10 gives 401 here, then 0.
            nullableResult = nullableResult.HasValue ? new int?(result * 29 + nullableResult.GetValueOrDefault()) : default(int?);
            result = nullableResult.GetValueOrDefault();
            nullableResult = default(int?);
            return result * 31 + Sequence.GetHashCode(obj.Components, CrossSectionComponentTemplateComparer.Instance);
        }

        #region Private Methods

        private static bool AreEqual(ICrossSectionTemplate x, ICrossSectionTemplate y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            // This is an ordinal string comparison, and two null values count as equal.
            if (!String.Equals(x.Name, y.Name))
                return false;
            if (!String.Equals(x.Description, y.Description))
                return false;
            return Sequence.ContainsEqualElements(x.Components, y.Components, CrossSectionComponentTemplateComparer.Instance);
        }

        #endregion
    }
}
