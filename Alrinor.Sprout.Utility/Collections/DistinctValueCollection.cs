namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A collection that holds each value once: adding a value equal to one already held yields the held one.
    /// Values are grouped by the key that the key selector gives, so only values of the same key are compared.
    /// </summary>
    public sealed class DistinctValueCollection<TKey, TValue> : IEnumerable<TValue>
    {
        private readonly Func<TValue, TKey> keySelector;
        private readonly IEqualityComparer<TValue> comparer;
        private readonly Dictionary<TKey, List<TValue>> valuesByKey = new Dictionary<TKey, List<TValue>>();
        private readonly List<TValue> valuesWithoutKey = new List<TValue>();

        public DistinctValueCollection(int capacity)
            : this(null, null)
        {
            valuesWithoutKey.Capacity = capacity;
        }

        public DistinctValueCollection(Func<TValue, TKey> keySelector, IEqualityComparer<TValue> comparer)
        {
            this.keySelector = keySelector;
            this.comparer = comparer ?? EqualityComparer<TValue>.Default;
        }

        /// <summary>
        /// Returns the held value equal to <paramref name="value"/>, or adds and returns <paramref name="value"/> itself.
        /// </summary>
        public TValue GetOrAdd(TValue value)
        {
            List<TValue> values = ValuesOf(value);
            foreach (TValue held in values)
            {
                if (comparer.Equals(held, value))
                    return held;
            }

            values.Add(value);
            return value;
        }

        public void AddRange(IEnumerable<TValue> values)
        {
            foreach (TValue value in values)
                GetOrAdd(value);
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            foreach (TValue value in valuesWithoutKey)
                yield return value;
            foreach (List<TValue> values in valuesByKey.Values)
                foreach (TValue value in values)
                    yield return value;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private List<TValue> ValuesOf(TValue value)
        {
            TKey key = keySelector == null ? default(TKey) : keySelector(value);
            if (key == null)
                return valuesWithoutKey;

            List<TValue> values;
            if (!valuesByKey.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                valuesByKey.Add(key, values);
            }

            return values;
        }
    }
}
