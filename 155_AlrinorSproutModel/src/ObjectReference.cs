using System;
using System.Reflection;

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

        /// <summary>A reference to the entity of type TRoot with the given id; null when the id is null or empty.</summary>
        public static ObjectReference<TRoot, TRoot> Create<TRoot>(string rootId) where TRoot : Identifyable
        {
            return string.IsNullOrEmpty(rootId) ? null : new ObjectReference<TRoot, TRoot>(rootId);
        }

        /// <summary>A reference to the entity of the given type with the given id; null when the id is null or empty.</summary>
        public static IObjectReference Create(Type rootType, string rootId)
        {
            if (rootType == null)
                throw new ArgumentNullException(nameof(rootType));
            if (string.IsNullOrEmpty(rootId))
                return null;
            var type = typeof(ObjectReference<,>).MakeGenericType(rootType, rootType);
            return (IObjectReference)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { rootId }, null);
        }

        /// <summary>A reference to the object when it is an entity with an id, else null.</summary>
        public static IObjectReference TryCreate(object @object)
        {
            return @object is Identifyable identifyable ? Create(@object.GetType(), identifyable.Id) : null;
        }

        /// <summary>A reference to the object that <paramref name="leafSelector"/> reaches from <paramref name="root"/>.</summary>
        public static ObjectReference<TRoot, TLeaf> Create<TRoot, TLeaf>(TRoot root, Func<TRoot, TLeaf> leafSelector) where TRoot : Identifyable
        {
            return new ObjectReference<TRoot, TLeaf>(root, leafSelector);
        }

        /// <summary>A reference to the object that <paramref name="leafSelector"/> reaches from <paramref name="root"/>, known by <paramref name="leafId"/> (for objects that are no entities).</summary>
        public static ObjectReference<TRoot, TLeaf> Create<TRoot, TLeaf>(TRoot root, IComparable leafId, Func<TRoot, TLeaf> leafSelector) where TRoot : Identifyable
        {
            return new ObjectReference<TRoot, TLeaf>(root, leafId, leafSelector);
        }
    }
}
