using System;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Creates object references.
    /// </summary>
    public static class ObjectReference
    {
        /// <summary>A reference to the entity itself.</summary>
        public static ObjectReference<TRoot, TRoot> Create<TRoot>(TRoot root) where TRoot : Identifyable
        {
            return new ObjectReference<TRoot, TRoot>(root, r => r);
        }

        /// <summary>A reference to the object that <paramref name="leafSelector"/> reaches from <paramref name="root"/>.</summary>
        public static ObjectReference<TRoot, TLeaf> Create<TRoot, TLeaf>(TRoot root, Func<TRoot, TLeaf> leafSelector) where TRoot : Identifyable
        {
            return new ObjectReference<TRoot, TLeaf>(root, leafSelector);
        }
    }
}
