/*
 * Wraps a non-empty ordered list of object references and answers every IObjectReference member,
 * including the Tag setter, from the first reference. The full list is exposed only through
 * IReadOnlyList, and equality against another reference list compares position by position.
 * Flatten expands any nesting of such lists into plain references depth first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Members are implemented explicitly, so they are reachable only through the interface types.
    /// </summary>
    public sealed class CompositeObjectReference : IObjectReference, IEquatable<IObjectReference>, IReadOnlyList<IObjectReference>
    {
        private readonly IObjectReference main;

        public CompositeObjectReference(IEnumerable<IObjectReference> references)
        {
            if (references == null)
            {
                throw new ArgumentNullException(nameof(references));
            }

            // The source sequence is enumerated once and copied, so later changes to it are not
            // seen.
            References = references.ToList();

            // An empty sequence throws, with the parameter name passed as the exception message.
            if (References.Count == 0)
            {
                throw new ArgumentException(nameof(references));
            }

            main = References[0];
        }

        bool IObjectReference.IsTransient => main.IsTransient;

        bool IObjectReference.IsTrivial => main.IsTrivial;

        IComparable IObjectReference.LeafId => main.LeafId;

        Type IObjectReference.LeafType => main.LeafType;

        string IObjectReference.RootId => main.RootId;

        Type IObjectReference.RootType => main.RootType;

        object IObjectReference.Tag { get => main.Tag; set => main.Tag = value; }

        int IReadOnlyCollection<IObjectReference>.Count => References.Count;

        private IReadOnlyList<IObjectReference> References { get; }

        IObjectReference IReadOnlyList<IObjectReference>.this[int index] => References[index];

        /// <summary>
        /// Any reference that is also an IEnumerable of references is expanded recursively: [a, [b,
        /// c]] yields a, b, c; a null reference yields nothing.
        /// </summary>
        public static IEnumerable<IObjectReference> Flatten(IObjectReference reference)
        {
            if (reference != null)
            {
                if (reference is IEnumerable<IObjectReference> composite)
                {
                    foreach (var item in composite)
                    {
                        foreach (var flattened in Flatten(item))
                        {
                            yield return flattened;
                        }
                    }
                }
                else
                {
                    yield return reference;
                }
            }
        }

        bool IEquatable<IObjectReference>.Equals(IObjectReference other)
        {
            // Against anything that is not a list of references, including null, the result is the
            // first reference's own Equals.
            if (!(other is IReadOnlyList<IObjectReference> composite))
            {
                return main.Equals(other);
            }

            // Equal only when counts match and each element equals the element at the same index.
            return References.Count == composite.Count && !References.Where((t, i) => !t.Equals(composite[i])).Any();
        }

        T IObjectReference.GetLeaf<T>(Identifyable root) => main.GetLeaf<T>(root);

        bool IObjectReference.TryGetLeaf<T>(Identifyable root, out T leaf) => main.TryGetLeaf(root, out leaf);

        bool IObjectReference.TryGetLeafId(Identifyable root, out string leafId) => main.TryGetLeafId(root, out leafId);

        IEnumerator<IObjectReference> IEnumerable<IObjectReference>.GetEnumerator() => References.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => References.GetEnumerator();
    }
}
