namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Entities keyed by their Id.
    /// </summary>
    [Serializable]
    public sealed class EntityDictionary<TValue> : Dictionary<string, TValue>
        where TValue : class, IMetadataProvider
    {
        public EntityDictionary()
            : base(StringComparer.Ordinal)
        {
        }

        public EntityDictionary(IEnumerable<TValue> other)
            : this(0, other)
        {
        }

        /// <summary>
        /// A non-positive capacity is ignored. A second entity with an Id already present throws
        /// ArgumentException.
        /// </summary>
        public EntityDictionary(int capacity, IEnumerable<TValue> other)
            : base(capacity > 0 ? capacity : 0, StringComparer.Ordinal)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            foreach (var value in other)
            {
                this.Add(value.Id(), value);
            }
        }

        private EntityDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The entity already held under the value's Id, or the value itself after adding it.
        /// </summary>
        public TValue GetOrAdd(TValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            var id = value.Id();
            if (this.TryGetValue(id, out var existing))
            {
                return existing;
            }

            this.Add(id, value);
            return value;
        }
    }
}
