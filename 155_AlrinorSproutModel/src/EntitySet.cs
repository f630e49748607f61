namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A set of entities told apart by their Id, as EntityDictionary tells its keys apart.
    /// </summary>
    [Serializable]
    public sealed class EntitySet<T> : HashSet<T> where T : class, IMetadataProvider
    {
        public EntitySet()
            : base(EntityIdComparer<T>.Instance)
        {
        }

        public EntitySet(IEnumerable<T> other)
            : this(0, other)
        {
        }

        /// <summary>
        /// A non-positive capacity is ignored; a null source adds nothing.
        /// </summary>
        public EntitySet(int capacity, IEnumerable<T> other)
            : base(capacity > 0 ? capacity : 0, EntityIdComparer<T>.Instance)
        {
            if (other != null)
            {
                this.UnionWith(other);
            }
        }

        private EntitySet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
