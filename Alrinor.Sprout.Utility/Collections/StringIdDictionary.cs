namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Maps entity identifiers, compared ordinally, to values.
    /// </summary>
    [Serializable]
    public sealed class StringIdDictionary<TValue> : Dictionary<string, TValue>
    {
        public StringIdDictionary()
            : base(StringComparer.Ordinal)
        {
        }

        /// <summary>
        /// A non-positive capacity is ignored.
        /// </summary>
        public StringIdDictionary(int capacity)
            : base(capacity > 0 ? capacity : 0, StringComparer.Ordinal)
        {
        }
    }
}
