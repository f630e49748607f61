/*
 * Compares codes by kind and name, and offers a lazily created shared instance so callers can
 * reuse one comparer.
 */
namespace Alrinor.Sprout.Dom.Coding
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class CodeComparer : IEqualityComparer<ICode>
    {
        [NonSerialized]
        private static readonly Lazy<CodeComparer> InstanceFactory = new Lazy<CodeComparer>(new Func<CodeComparer>(() => new CodeComparer()));

        public CodeComparer()
        {
        }

        public static CodeComparer Instance
        {
            get
            {
                return CodeComparer.InstanceFactory.Value;
            }
        }

        public bool Equals(ICode x, ICode y)
        {
            // This also covers two nulls, which count as equal, while a single null never equals a
            // non-null code.
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if ((x == null) || (y == null))
            {
                return false;
            }
            if (x.CodeKind != y.CodeKind)
            {
                return false;
            }
            return x.Name == y.Name;
        }

        public int GetHashCode(ICode obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            int nameHash = string.IsNullOrEmpty(obj.Name) ? 0 : obj.Name.GetHashCode();
            // Multiplication binds tighter than XOR, so this is nameHash ^ (17 * kindHash). A null
            // or empty name gives 0 ^ 17 * kindHash, for example 34 for a kind hash of 2.
            return nameHash ^ 17 * obj.CodeKind.GetHashCode();
        }
    }
}
