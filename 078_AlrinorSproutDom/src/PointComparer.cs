/*
 * Decides whether two 3D points are equal, through a lazily created shared instance. Equal
 * references match, a lone null or differing runtime types never do, two non-transient technical
 * points match by entity identity, and other pairs fall back to a coordinate comparer with
 * tolerance 1E-07.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom {
    [Serializable()]
    public sealed class PointComparer : IEqualityComparer<IPoint3> {
        [NonSerialized]
        private static readonly Lazy<PointComparer> InstanceFactory = new Lazy<PointComparer>(() => new PointComparer());
        private static readonly Point3Comparer Point3Comparer = new Point3Comparer(1E-07);
        public static PointComparer Instance {
            get {
                return InstanceFactory.Value;
            }
        }

        public bool Equals(IPoint3 x, IPoint3 y) {
            if (x == y) {
                return true;
            }

            if (x == null) {
                return false;
            }

            if (y == null) {
                return false;
            }

            // Because this check comes first, a technical point never equals a point of another
            // type with identical coordinates.
            if (x.GetType() != y.GetType()) {
                return false;
            }

            ITechnicalPoint techP1 = x as ITechnicalPoint;
            ITechnicalPoint techP2 = y as ITechnicalPoint;
            // If either point is transient, identity is skipped and coordinates decide.
            if (techP1 != null && techP2 != null && !techP1.IsTransientNoThrow() && !techP2.IsTransientNoThrow()) {
                return EntityIdComparer<ITechnicalPoint>.Instance.Equals(techP1, techP2);
            }

            return Point3Comparer.Equals(x, y);
        }

        public int GetHashCode(IPoint3 obj) {
            if (obj == null) {
                return 0;
            }

            // Equal points always share a runtime type, while coordinates within tolerance
            // and entity identity cannot be hashed consistently, so hash by type only.
            return obj.GetType().GetHashCode();
        }
    }
}
