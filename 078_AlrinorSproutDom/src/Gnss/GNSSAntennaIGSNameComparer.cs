/*
 * Compares name strings as space-separated tokens, ignoring case and how many spaces surround
 * them. Equals delegates to AreEqual, and GetHashCode uses the same split and case-insensitive
 * hashing, so names AreEqual accepts hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    public sealed class GNSSAntennaIGSNameComparer : IEqualityComparer<string>
    {
        [NonSerialized] 
        private static readonly Lazy<GNSSAntennaIGSNameComparer> InstanceFactory = new Lazy<GNSSAntennaIGSNameComparer>(() => new GNSSAntennaIGSNameComparer());
        /// <summary>
        /// One shared instance, created on first access.
        /// </summary>
        public static GNSSAntennaIGSNameComparer Instance => InstanceFactory.Value;

        public bool Equals(string x, string y)
        {
            return AreEqual(x, y);
        }

        public int GetHashCode(string obj)
        {
            // Tokens are hashed ignoring case so names differing only in case get equal hashes;
            // XOR also ignores token order.
            return obj?
                       .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                       .Aggregate(0, (current, t) => current ^ 17 * StringComparer.OrdinalIgnoreCase.GetHashCode(t)) ??
                   0;
        }

        internal static bool AreEqual(string x, string y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Only the space character splits, so "AB  CD" and " ab cd" give the same two tokens,
            // while a tab stays inside a token.
            var xParts = x.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var yParts = y.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (xParts.Length != yParts.Length)
            {
                return false;
            }

            // Tokens match by position, so "AB CD" and "CD AB" differ although their hashes
            // coincide.
            return !xParts.Where((t, i) => !string.Equals(t, yParts[i], StringComparison.OrdinalIgnoreCase)).Any();
        }
    }
}
