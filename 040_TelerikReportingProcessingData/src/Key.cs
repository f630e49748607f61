/*
 * Identifies a data member by an array of strings plus a precomputed hash. Values are stored as
 * their ToString text, with null stored as an empty string. Equality checks the hash first and
 * then compares the strings ordinally, position by position. Combine concatenates several keys'
 * strings and mixes their hashes into one composite key.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
        
    [Serializable]     
    [DebuggerDisplay("Key {ToString()}")]
    class Key : IEquatable<Key>
    {
        #region Constants

        const int hashSeed = 17;
        /// <summary>
        /// Shared single-value key "All", used as the key of root members such as the result set.
        /// </summary>
        public static readonly Key All = new Key(new string[] { "All" });

        #endregion

        readonly string[] values;
        readonly int hashCode;

        #region Constructors

        public Key(IEnumerable values)
        {
            this.values = GetStringKey(values);
            // The hash comes from the original objects, not their strings; Equals requires both
            // the hash and every string to match.
            this.hashCode = GetHashCode(values, hashSeed);
        }

        public Key(int hash)
        {
            this.values = new string[] { hash.ToString() };
            this.hashCode = hash;
        }

        private Key(int hash, string[] values)
        {
            this.values = values;
            this.hashCode = hash;
        }

        private static string[] GetStringKey(IEnumerable values)
        {
            List<string> stringValues = new List<string>();

            if (values != null)
                foreach (object val in values)
                    stringValues.Add(val == null ? "" : val.ToString());

            return stringValues.ToArray();
        }

        private static int GetHashCode(IEnumerable values, int seed)
        {
            int hash = seed;

            if (values != null)
            {
                foreach (object val in values)
                {
                    // Each step shifts the running hash right by one and XORs in the value's hash,
                    // with null mixing in 17. For example, one value hashing to 5 gives (17 >> 1)
                    // ^ 5 = 8 ^ 5 = 13.
                    hash >>= 1;
                    hash ^= val == null ? hashSeed : val.GetHashCode();
                }
            }

            return hash;
        }

        #endregion

        #region Equals members

        public bool Equals(Key other)
        {
            if (object.ReferenceEquals(this, other))
                return true;

            // Keys with different hashes or value counts are unequal without any string
            // comparison.
            if (other != null && this.hashCode == other.hashCode)
            {
                int n1 = this.values.Length, n2 = other.values.Length;

                if (n1 == n2)
                {
                    for (int i = 0; i < n1; i++)
                    {
                        int diff = string.Compare(this.values[i], other.values[i], CultureInfo.InvariantCulture, CompareOptions.Ordinal);
                        if (diff != 0)
                            return false;
                    }

                    return true;
                }
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as Key);
        }

        #endregion

        #region Operators

        public override int GetHashCode()
        {
            return this.hashCode;
        }

        public static bool operator ==(Key a, Key b)
        {
            if (object.ReferenceEquals(a, b))
                return true;

            if (((object)a == null) || ((object)b == null))
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(Key a, Key b)
        {
            return !(a == b);
        }

        #endregion

        public override string ToString()
        {
            return string.Format("[{0}]", string.Join("|", this.values));
        }

        /// <summary>
        /// Mixes the keys' hashes the same way, starting from seed. With seed 17 and hashes 13 and
        /// 3: 8 ^ 13 = 5, then 2 ^ 3 = 1. Values concatenate in key order, so [a] and [b|c] give
        /// [a|b|c].
        /// </summary>
        public static Key Combine(IEnumerable<Key> keys, int seed)
        {
            int hash = seed;
            List<string> combinedValues = new List<string>();

            foreach (Key key in keys)
            {
                hash >>= 1;
                hash ^= key.hashCode;

                combinedValues.AddRange(key.values);
            }

            return new Key(hash, combinedValues.ToArray());
        }
    }
}
