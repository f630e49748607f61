/*
 * Declares a serializable dictionary from string keys to reference-type metadata providers, with a
 * private constructor that lets deserialization rebuild the stored entries through the base
 * dictionary.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Runtime.ExceptionServices;

    using Alrinor.Sprout.Model;

    [Serializable]
    public sealed class EntityDictionary<TValue> : Dictionary<string, TValue>
        where TValue : class, IMetadataProvider
    {
        public EntityDictionary()
        {
        }

        public EntityDictionary(IEnumerable<TValue> other)
            : this()
        {
        }

        /// <summary>
        /// Binary deserialization finds this signature by reflection; without it, a serialized
        /// instance could not be restored.
        /// </summary>
        private EntityDictionary(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {
        }

        public TValue GetOrAdd(TValue value)
        {
            return (null);
        }
    }
}
