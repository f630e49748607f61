namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A set of entity identifiers, compared ordinally.
    /// </summary>
    [Serializable]
    public sealed class StringIdSet : HashSet<string>
    {
        public StringIdSet()
            : base(StringComparer.Ordinal)
        {
        }

        public StringIdSet(IEnumerable<string> ids)
            : base(ids, StringComparer.Ordinal)
        {
        }

        /// <summary>
        /// A non-positive capacity is ignored.
        /// </summary>
        public StringIdSet(int capacity, IEnumerable<string> ids)
            : base(capacity > 0 ? capacity : 0, StringComparer.Ordinal)
        {
            this.UnionWith(ids);
        }
    }
}
