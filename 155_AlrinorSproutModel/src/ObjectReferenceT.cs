using System;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Refers to an object of type <typeparamref name="TLeaf"/> that is reached from the entity <typeparamref name="TRoot"/>
    /// by a selector, so that the object can be found again from another instance of the same entity.
    /// </summary>
    public sealed class ObjectReference<TRoot, TLeaf> : IObjectReference where TRoot : Identifyable
    {
        private readonly Func<TRoot, TLeaf> leafSelector;

        internal ObjectReference(TRoot root, Func<TRoot, TLeaf> leafSelector)
        {
            if (root == null)
                throw new ArgumentNullException(nameof(root));
            if (leafSelector == null)
                throw new ArgumentNullException(nameof(leafSelector));
            this.leafSelector = leafSelector;
            RootId = root.Id;
            RootType = typeof(TRoot);
            TLeaf leaf = leafSelector(root);
            IsTrivial = ReferenceEquals(leaf, root);
            LeafId = leaf is Identifyable identifyable ? identifyable.Id : null;
        }

        /// <summary>A reference to the entity of type TRoot with the given id (TLeaf is TRoot).</summary>
        internal ObjectReference(string rootId)
        {
            this.leafSelector = r => (TLeaf)(object)r;
            RootId = rootId;
            RootType = typeof(TRoot);
            IsTrivial = true;
            LeafId = rootId;
        }

        /// <summary>A reference to the object that <paramref name="leafSelector"/> reaches from <paramref name="root"/>, known by <paramref name="leafId"/>.</summary>
        internal ObjectReference(TRoot root, IComparable leafId, Func<TRoot, TLeaf> leafSelector)
            : this(root, leafSelector)
        {
            LeafId = leafId;
        }

        public bool IsTransient => RootId == null;

        public bool IsTrivial { get; }

        public object Tag { get; set; }

        public Type LeafType => typeof(TLeaf);

        public IComparable LeafId { get; }

        public string RootId { get; }

        public Type RootType { get; }

        public T GetLeaf<T>(Identifyable root)
        {
            if (!TryGetLeaf(root, out T leaf))
                throw new ArgumentException("The root does not hold the referenced object.", nameof(root));
            return leaf;
        }

        public bool TryGetLeaf<T>(Identifyable root, out T leaf)
        {
            leaf = default(T);
            if (!(root is TRoot typedRoot) || root.Id != RootId)
                return false;
            object value = this.leafSelector(typedRoot);
            if (!(value is T typedLeaf))
                return false;
            leaf = typedLeaf;
            return true;
        }

        public bool TryGetLeafId(Identifyable root, out string leafId)
        {
            leafId = null;
            if (!TryGetLeaf(root, out TLeaf leaf))
                return false;
            leafId = leaf is Identifyable identifyable ? identifyable.Id : null;
            return leafId != null;
        }

        public bool Equals(IObjectReference other)
        {
            return other != null && other.RootType == RootType && other.RootId == RootId && other.LeafType == LeafType
                   && Equals(other.LeafId, LeafId);
        }

        public override bool Equals(object obj) => Equals(obj as IObjectReference);

        public override int GetHashCode() => (RootId ?? string.Empty).GetHashCode() ^ LeafType.GetHashCode();
    }
}
