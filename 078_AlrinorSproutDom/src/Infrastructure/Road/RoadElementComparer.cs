/*
 * Defines value equality for road elements by Name, Description, the LocatedBy locator and their
 * components, with one lazily created shared instance. Equality and hashing both depend on whether
 * LocatedBy is an Entity: an Entity is compared and hashed by identity (its Id), and any other
 * locator by its own value.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [Serializable]
    public sealed class RoadElementComparer : IEqualityComparer<IRoadElement>
    {
        [NonSerialized]
        private static readonly Lazy<RoadElementComparer> InstanceFactory =
          new Lazy<RoadElementComparer>(() => new RoadElementComparer());
        public static RoadElementComparer Instance { get { return InstanceFactory.Value; } }
        public bool Equals(IRoadElement x, IRoadElement y)
        {
            return AreEqual(x, y);
        }

        public int GetHashCode(IRoadElement obj)
        {
            // Null hashes to 0; AreEqual treats two nulls as equal and one null against a non-null
            // as unequal.
            if (obj == null) return 0;

            var result = 17 * 23;
            var nullableResult = default(int?);
            var n = obj.Name;
            nullableResult = n == null ? default(int?) : new int?(n.GetHashCode());
            // A null Name, and below it a null Description, reset result to 0 through
            // GetValueOrDefault.
            nullableResult = nullableResult.HasValue ? new int?(result + nullableResult.GetValueOrDefault()) : default(int?);
            result = nullableResult.GetValueOrDefault();
            nullableResult = default(int?);
            var d = obj.Description;
            nullableResult = d == null ? default(int?) : new int?(d.GetHashCode());
            nullableResult = nullableResult.HasValue ? new int?(result * 29 + nullableResult.GetValueOrDefault()) : default(int?);
            result = nullableResult.GetValueOrDefault();
            nullableResult = default(int?);
            // An Entity adds the hash of its Id, any other non-null locator adds its own hash, and
            // a null locator adds 0.
            result = result * 31 + (obj.LocatedBy is Entity ? obj.LocatedBy.Id().GetHashCode() : obj.LocatedBy?.GetHashCode() ?? 0);
            // Component hashes are summed so their order does not matter, and wrap on overflow in
            // the default unchecked context.
            foreach (var roadElementComponent in obj.Components)
            {
                result += RoadElementComponentComparer.Instance.GetHashCode(roadElementComponent);
            }
            return result;
        }

        #region Private Methods

        private static bool AreEqual(IRoadElement x, IRoadElement y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            // Only the type of x.LocatedBy picks the branch: if it is an Entity, IsIdentical
            // decides; otherwise AlignmentMetadata.AreEqual compares the two.
            if (x.LocatedBy is Entity ? !x.LocatedBy.IsIdentical(y.LocatedBy) : !AlignmentMetadata.AreEqual(x.LocatedBy, y.LocatedBy)) return false;
            // Components are compared with the same component comparer that GetHashCode uses.
            return String.Equals(x.Name, y.Name) &&
              String.Equals(x.Description, y.Description) &&
              Sequence.ContainsEqualElements(x.Components, y.Components, RoadElementComponentComparer.Instance);
        }

        #endregion
    }
}
