using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Two entities are equal when they are the same instance or have the same id; other values by Equals.
    /// </summary>
    public sealed class EntityAwareEqualityComparer<T> : IEqualityComparer<T>
    {
        public static readonly EntityAwareEqualityComparer<T> Instance = new EntityAwareEqualityComparer<T>();

        public bool Equals(T x, T y)
        {
            if (x is IEntity a && y is IEntity b)
            {
                return ReferenceEquals(a, b) || (a.Id != null && a.Id == b.Id);
            }

            return EqualityComparer<T>.Default.Equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            if (obj is IEntity entity)
            {
                return entity.Id == null ? 0 : entity.Id.GetHashCode();
            }

            return obj == null ? 0 : EqualityComparer<T>.Default.GetHashCode(obj);
        }
    }
}
