/*
 * A dictionary whose keys are compared with EntityIdComparer<TKey>.Instance rather than default
 * equality; every public constructor passes that comparer to the base. The constructors that take
 * a sequence copy it pair by pair through AddAll, so a null sequence or a repeated key stops
 * construction with an exception.
 */
namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    #region Types

    [Serializable]
    public sealed class EntityDictionary<TKey, TValue> : Dictionary<TKey, TValue>
        where TKey : class, IMetadataProvider
    {
        /// <summary>
        /// Used when a caller asks for a capacity of zero or less; for example, -5 becomes 67.
        /// </summary>
        private const int DefaultCapacity = 67;

        public EntityDictionary()
            : base(EntityIdComparer<TKey>.Instance)
        {
        }

        public EntityDictionary(int capacity)
            : base(capacity > 0 ? capacity : DefaultCapacity, EntityIdComparer<TKey>.Instance)
        {
        }

        public EntityDictionary(IEnumerable<KeyValuePair<TKey, TValue>> other)
            : base(EntityIdComparer<TKey>.Instance)
        {
            AddAll(other);
        }

        public EntityDictionary(int capacity, IEnumerable<KeyValuePair<TKey, TValue>> other)
            : base(capacity > 0 ? capacity : DefaultCapacity, EntityIdComparer<TKey>.Instance)
        {
            AddAll(other);
        }

        /// <summary>
        /// Binary deserialization calls this; the base Dictionary restores the stored entries and
        /// comparer.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private EntityDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        private void AddAll(IEnumerable<KeyValuePair<TKey, TValue>> other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            foreach (KeyValuePair<TKey, TValue> pair in other)
            {
                // Add, unlike the indexer, throws ArgumentException when two pairs have equal keys
                // under the comparer.
                Add(pair.Key, pair.Value);
            }
        }
    }
    #endregion
}
