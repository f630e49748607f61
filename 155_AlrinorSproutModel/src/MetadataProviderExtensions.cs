namespace Alrinor.Sprout.Model
{
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility.Collections;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Provides extensions for <see cref="IMetadataProvider"/>s.
    /// </summary>
    public static class MetadataProviderExtensions
    {
        /// <summary>
        /// Clone <paramref name="metadataProvider"/> if it is read-only.
        /// </summary>
        /// <typeparam name="T">Inferred type of <paramref name="metadataProvider"/>.</typeparam>
        /// <param name="metadataProvider">Instance to clone.</param>
        /// <returns>Returns <paramref name="metadataProvider"/> if it is not read-only, otherwise
        /// a clone is returned.</returns>
        /// <exception cref="ArgumentException"><paramref name="metadataProvider"/> is not of type
        /// <see cref="IDomainObject"/>.</exception>
        public static T CloneIfReadOnly<T>(this T metadataProvider)
            where T : class, IMetadataProvider
        {
            // A null input is passed straight back, unlike the other checks in this class, so
            // callers can chain this on optional references.
            if (metadataProvider == null)
            {
                return null;
            }

            // Read-only state is only known through IDomainObject, so anything else is rejected
            // even when it is not read-only.
            var domainObject = metadataProvider as IDomainObject;
            if (domainObject == null)
            {
                throw new ArgumentException("MetadataProvider is not of type IDomainObject", nameof(metadataProvider));
            }

            // A writable instance is returned as is, so the caller may end up changing the
            // original object it passed in.
            if (!domainObject.IsReadOnly)
            {
                return metadataProvider;
            }

            // The clone must be of type T, or this cast throws InvalidCastException.
            return (T)domainObject.CreateWritableClone();
        }

        /// <summary>
        /// Strict variant: throws for null or for anything not implementing IEntity, naming the
        /// runtime type in the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEntity Entity(this IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(nameof(metadataProvider));
            }

            var entity = metadataProvider as IEntity;
            if (entity == null)
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} does not implement IEntity",
                        metadataProvider.GetType()),
                    nameof(metadataProvider));
            }

            return entity;
        }

        /// <summary>
        /// Requires the concrete Entity base class, not just IEntity, because callers such as
        /// MakeTransient need members of that class.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Entity EntityInstance(this IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(nameof(metadataProvider));
            }

            var entity = metadataProvider as Entity;
            if (entity == null)
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} is not derived from Entity",
                        metadataProvider.GetType()),
                    nameof(metadataProvider));
            }

            return entity;
        }

        /// <summary>
        /// Throws ArgumentException when the object is not an Entity, and InvalidCastException when
        /// it is an Entity but not a T.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T EntityInstance<T>(this IMetadataProvider metadataProvider)
            where T : Entity
        {
            return (T)EntityInstance(metadataProvider);
        }

        /// <summary>
        /// Throws for null or for objects not derived from Identifyable. Use IdNoThrow where those
        /// cases are expected.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string Id(this IMetadataProvider metadataProvider)
        {
            return Identifyable(metadataProvider).Id;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Identifyable Identifyable(this IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(nameof(metadataProvider));
            }

            var identifyable = metadataProvider as Identifyable;
            if (identifyable == null)
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} does not implement Identifyable",
                        metadataProvider.GetType()),
                    nameof(metadataProvider));
            }

            return identifyable;
        }

        /// <summary>
        /// Gives null for a null input as well as for an object that is not Identifyable, so null
        /// does not tell these apart from a missing ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string IdNoThrow(this IMetadataProvider metadataProvider)
        {
            var identifyable = metadataProvider as Identifyable;
            return identifyable?.Id;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsEntity(this IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(nameof(metadataProvider));
            }

            return metadataProvider is IEntity;
        }

        /// <summary>
        /// Reference equality catches the same instance, including both sides being null. Otherwise
        /// other may be null, because IdNoThrow accepts null.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsIdentical(this IMetadataProvider metadataProvider, IMetadataProvider other)
        {
            return metadataProvider == other || metadataProvider.IsIdentical(other.IdNoThrow());
        }
        /// <summary>
        /// A null or empty ID never matches, so two transient objects are never identical by ID,
        /// only by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsIdentical(this IMetadataProvider metadataProvider, string id)
        {
            var currentId = metadataProvider.IdNoThrow();
            return !string.IsNullOrEmpty(currentId) && string.Equals(currentId, id);
        }

        /// <summary>
        /// Throws for null or for anything that is not an IDomainObject. The NoThrow variant
        /// returns false in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsConstant(this IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(nameof(metadataProvider));
            }

            var domainObject = metadataProvider as IDomainObject;
            if (domainObject == null)
            {
                throw new ArgumentException("MetadataProvider is not of type IDomainObject", nameof(metadataProvider));
            }

            return domainObject.IsConstant;
        }

        /// <summary>
        /// Gives false for null and for objects that are not IDomainObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsConstantNoThrow(this IMetadataProvider metadataProvider)
        {
            var domainObject = metadataProvider as IDomainObject;
            return domainObject != null && domainObject.IsConstant;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsReadOnly(this IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(nameof(metadataProvider));
            }

            var domainObject = metadataProvider as IDomainObject;
            if (domainObject == null)
            {
                throw new ArgumentException("MetadataProvider is not of type IDomainObject", nameof(metadataProvider));
            }

            return domainObject.IsReadOnly;
        }

        /// <summary>
        /// Gives false for null and for objects that are not IDomainObject, so false does not prove
        /// the object is writable.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsReadOnlyNoThrow(this IMetadataProvider metadataProvider)
        {
            var domainObject = metadataProvider as IDomainObject;
            return domainObject != null && domainObject.IsReadOnly;
        }

        /// <summary>
        /// An object counts as transient while it has no ID. This throws when the object is not
        /// Identifyable.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsTransient(this IMetadataProvider metadataProvider)
        {
            return string.IsNullOrEmpty(metadataProvider.Id());
        }

        /// <summary>
        /// Gives true for null and for objects that are not Identifyable, because both yield a null
        /// ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsTransientNoThrow(this IMetadataProvider metadataProvider)
        {
            return string.IsNullOrEmpty(metadataProvider.IdNoThrow());
        }

        /// <summary>
        /// Throws unless the object implements IEntity. The NoThrow variant returns null instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DateTime LastModified(this IMetadataProvider metadataProvider)
        {
            return metadataProvider.Entity().LastModified;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DateTime? LastModifiedNoThrow(this IMetadataProvider metadataProvider)
        {
            var entity = metadataProvider as IEntity;
            return entity?.LastModified;
        }

        /// <summary>
        /// Requires an Entity instance and throws otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void MakeTransient(this IMetadataProvider metadataProvider)
        {
            metadataProvider.EntityInstance().MakeTransient();
        }

        /// <summary>
        /// Remove items that match by their ID <paramref name="itemToRemove"/> from <paramref name="items"/>.
        /// </summary>
        /// <typeparam name="T">Inferred type.</typeparam>
        /// <param name="items">Instance to remove <paramref name="itemToRemove"/> from.</param>
        /// <param name="itemToRemove">Item to remove.</param>
        /// <returns>Returns the number of items that have been removed from
        /// <paramref name="items"/>.</returns>
        public static int RemoveAll<T>(this IList<T> items, T itemToRemove)
            where T : class, IMetadataProvider
        {
            // Null entries are removed too, and they count toward the result. A null list gives 0.
            // Matching is by ID through IsIdentical, so other instances with the same ID are
            // removed as well.
            return items?.RemoveWhere(item => item == null || item.IsIdentical(itemToRemove)) ?? 0;
        }

        /// <summary>
        /// Remove items that match by their ID <paramref name="itemToRemove"/> from
        /// <paramref name="groups"/>.
        /// </summary>
        /// <typeparam name="TGroup">Inferred type of elements in <paramref name="groups"/>.</typeparam>
        /// <typeparam name="TElement">Inferred type of values in <typeparamref name="TGroup"/>
        /// instances.</typeparam>
        /// <param name="groups">Instance to remove <paramref name="itemToRemove"/> from.</param>
        /// <param name="provider">Delegate that retrieves the list from which to remove
        /// <paramref name="itemToRemove"/>.</param>
        /// <param name="itemToRemove">Item to be removed.</param>
        /// <returns>Returns the number of items that have been removed from
        /// <paramref name="groups"/>.</returns>
        public static int RemoveAll<TGroup, TElement>(
            this IList<TGroup> groups,
            Func<TGroup, IList<TElement>> provider,
            TElement itemToRemove)
            where TElement : class, IMetadataProvider
        {
            int result = 0;
            if (groups != null)
            {
                // Null groups and groups whose provider returns null are skipped here, so the
                // provider is never called with null.
                var enumerable = groups.Where(g => g != null).Select(provider).WhereNotNull();

                foreach (var list in enumerable)
                {
                    result += list.RemoveAll(itemToRemove);
                }

                // This runs after the per-list removal, so groups whose list has just become empty
                // are dropped too. Their count is added to the result, which therefore mixes
                // removed items and removed groups. A group whose provider returns null is kept,
                // because null?.Count == 0 is false.
                result += groups.RemoveWhere(g => g == null || provider(g)?.Count == 0);
            }

            return result;
        }

        /// <summary>
        /// Create an <see cref="EntityDictionary{TKey,TValue}"/> from this instance according to
        /// <paramref name="keySelector"/>.
        /// </summary>
        /// <typeparam name="TKey">Type of key in the resulting dictionary.</typeparam>
        /// <typeparam name="TValue">Type of values in the resulting dictionary.</typeparam>
        /// <param name="enumerable">Enumerable to convert into a dictionary.</param>
        /// <param name="keySelector">Delegate that extracts the key from elements in
        /// <paramref name="enumerable"/>.</param>
        /// <returns>Returns an <see cref="EntityDictionary{TKey,TValue}"/>
        /// containing all elements in <paramref name="enumerable"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="enumerable"/> is <c>null</c>,
        /// or <paramref name="keySelector"/> is <c>null</c>.</exception>
        public static EntityDictionary<TKey, EntitySet<TValue>> ToEntitiesDictionary<TKey, TValue>(
            this IEnumerable<TValue> enumerable,
            Func<TValue, TKey> keySelector)
            where TKey : class, IMetadataProvider
            where TValue : class, IMetadataProvider
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException(nameof(keySelector));
            }

            // The capacity is -1 when the source count is unknown.
            var result = new EntityDictionary<TKey, EntitySet<TValue>>(DetermineCapacity(enumerable));
            // Items whose key is null are dropped silently. Every item with the same key is
            // collected into one EntitySet, created on the first use of that key.
            foreach (var item in enumerable)
            {
                var key = keySelector(item);
                if (key != null)
                {
                    // The factory runs only when the key has no set yet.
                    result.Add(key, _ => new EntitySet<TValue>(), item);
                }
            }

            return result;
        }

        /// <summary>
        /// Create an <see cref="EntityDictionary{TKey, TValue}"/> from this instance according
        /// to <paramref name="keySelector"/>.
        /// </summary>
        /// <typeparam name="T">Type of the source elements.</typeparam>
        /// <typeparam name="TKey">Type of key in the resulting dictionary.</typeparam>
        /// <typeparam name="TValue">Type of values in the resulting dictionary.</typeparam>
        /// <param name="enumerable">Enumerable to convert into a dictionary.</param>
        /// <param name="keySelector">Delegate that extracts the key from elements in
        /// <paramref name="enumerable"/>.</param>
        /// <param name="valueSelector">Delegate that extracts the value from elements in
        /// <paramref name="enumerable"/>.</param>
        /// <returns>Returns an <see cref="EntityDictionary{TKey,TValue}"/>
        /// containing all elements in <paramref name="enumerable"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="enumerable"/> is <c>null</c>,
        /// or <paramref name="keySelector"/> is <c>null</c>, or <paramref name="valueSelector"/>
        /// is <c>null</c>.</exception>
        public static EntityDictionary<TKey, EntitySet<TValue>> ToEntitiesDictionary<T, TKey, TValue>(
            this IEnumerable<T> enumerable,
            Func<T, TKey> keySelector,
            Func<T, TValue> valueSelector)
            where TKey : class, IMetadataProvider
            where TValue : class, IMetadataProvider
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException(nameof(keySelector));
            }

            if (valueSelector == null)
            {
                throw new ArgumentNullException(nameof(valueSelector));
            }

            var result = new EntityDictionary<TKey, EntitySet<TValue>>(DetermineCapacity(enumerable));
            foreach (var item in enumerable)
            {
                // The value selector is called only for items with a non-null key.
                var key = keySelector(item);
                if (key != null)
                {
                    // A null result from valueSelector is still passed to Add.
                    result.Add(key, _ => new EntitySet<TValue>(), valueSelector(item));
                }
            }

            return result;
        }

        /// <summary>
        /// Generate an <see cref="EntityDictionary{T}"/> with unique IDs.
        /// </summary>
        /// <typeparam name="T">Type of <see cref="IMetadataProvider"/>.</typeparam>
        /// <param name="enumerable">Instance to extract values from.</param>
        /// <returns>Returns an <see cref="EntityDictionary{T}"/> containing the values in
        /// <paramref name="enumerable"/>, one-to-one mapped by their IDs.</returns>
        public static EntityDictionary<T> ToEntityDictionary<T>(
            this IEnumerable<T> enumerable)
            where T : class, IMetadataProvider
        {
            // No null check here, unlike the overloads below. A null enumerable reaches
            // DetermineCapacity, which returns -1, and is then passed to the constructor.
            return new EntityDictionary<T>(DetermineCapacity(enumerable), enumerable);
        }

        /// <summary>
        /// Create an <see cref="EntityDictionary{TKey, TValue}"/> from this instance
        /// according to <paramref name="keySelector"/>.
        /// </summary>
        /// <typeparam name="TKey">Type of keys in the resulting dictionary.</typeparam>
        /// <typeparam name="TValue">Type of values in the resulting dictionary.</typeparam>
        /// <param name="enumerable">Enumerable to convert into a dictionary.</param>
        /// <param name="keySelector">Delegate that extracts the key from elements in
        /// <paramref name="enumerable"/>.</param>
        /// <returns>Returns an <see cref="EntityDictionary{TKey,TValue}"/> containing all
        /// elements of <paramref name="enumerable"/>, mapped by their <paramref name="keySelector"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="enumerable"/> is <c>null</c>,
        /// or <paramref name="keySelector"/> is <c>null</c>.</exception>
        public static EntityDictionary<TKey, TValue> ToEntityDictionary<TKey, TValue>(
            this IEnumerable<TValue> enumerable,
            Func<TValue, TKey> keySelector)
            where TKey : class, IMetadataProvider
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException(nameof(keySelector));
            }

            // The capacity is -1 when the source count is unknown.
            var result = new EntityDictionary<TKey, TValue>(DetermineCapacity(enumerable));
            // Items whose key is null are dropped. Duplicate keys go through TryAdd rather than
            // Add, unlike the set-valued overloads, which keep every item under its key.
            foreach (var item in enumerable)
            {
                var key = keySelector(item);
                if (key != null)
                {
                    result.TryAdd(key, item);
                }
            }

            return result;
        }

        /// <summary>
        /// Create an <see cref="EntityDictionary{TKey, TValue}"/> from this instance according
        /// to <paramref name="keySelector"/>.
        /// </summary>
        /// <typeparam name="T">Type of the source elements.</typeparam>
        /// <typeparam name="TKey">Type of keys in the resulting dictionary.</typeparam>
        /// <typeparam name="TValue">Type of values in the resulting dictionary.</typeparam>
        /// <param name="enumerable">Enumerable to convert into a dictionary.</param>
        /// <param name="keySelector">Delegate that extracts the key from elements in
        /// <paramref name="enumerable"/>.</param>
        /// <param name="valueSelector">Delegate that extracts the value from elements in
        /// <paramref name="enumerable"/>.</param>
        /// <returns>Returns an <see cref="EntityDictionary{TKey,TValue}"/> containing all
        /// elements of <paramref name="enumerable"/>, mapped by their <paramref name="keySelector"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="enumerable"/> is <c>null</c>,
        /// or <paramref name="keySelector"/> is <c>null</c>, or <paramref name="valueSelector"/> is <c>null</c>.</exception>
        public static EntityDictionary<TKey, TValue> ToEntityDictionary<T, TKey, TValue>(
            this IEnumerable<T> enumerable,
            Func<T, TKey> keySelector,
            Func<T, TValue> valueSelector)
            where TKey : class, IMetadataProvider
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException(nameof(keySelector));
            }

            if (valueSelector == null)
            {
                throw new ArgumentNullException(nameof(valueSelector));
            }

            var result = new EntityDictionary<TKey, TValue>(DetermineCapacity(enumerable));
            foreach (var item in enumerable)
            {
                // The value selector is called only for items with a non-null key.
                var key = keySelector(item);
                if (key != null)
                {
                    result.TryAdd(key, valueSelector(item));
                }
            }

            return result;
        }

        /// <summary>
        /// Generate an <see cref="EntitySet{T}"/>.
        /// </summary>
        /// <typeparam name="T">Type of <see cref="IMetadataProvider"/>.</typeparam>
        /// <param name="enumerable">Instance to extract values from.</param>
        /// <returns>Returns an <see cref="EntitySet{T}"/> containing the values in
        /// <paramref name="enumerable"/>.</returns>
        public static EntitySet<T> ToEntitySet<T>(this IEnumerable<T> enumerable)
            where T : class, IMetadataProvider
        {
            // No null check here. A null enumerable is passed on to the EntitySet constructor.
            return new EntitySet<T>(DetermineCapacity(enumerable), enumerable);
        }

        /// <summary>
        /// Generate an <see cref="StringIdDictionary{T}"/> with unique IDs.
        /// </summary>
        /// <typeparam name="T">Type of <see cref="IMetadataProvider"/>.</typeparam>
        /// <param name="enumerable">Instance to extract values from.</param>
        /// <returns>Returns an <see cref="StringIdDictionary{T}"/> containing the values in
        /// <paramref name="enumerable"/>, one-to-one mapped by their IDs.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="enumerable"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">There exist two items with the same
        /// ID, or an item has an invalid ID.</exception>
        public static StringIdDictionary<T> ToStringIdDictionary<T>(
            this IEnumerable<T> enumerable)
            where T : class, IMetadataProvider
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }

            // The capacity is -1 when the source count is unknown.
            var capacity = DetermineCapacity(enumerable);
            var result = new StringIdDictionary<T>(capacity);
            foreach (var item in enumerable)
            {
                // Id() throws for a null item or for one not derived from Identifyable. Duplicate
                // IDs go through Add.
                result.Add(item.Id(), item);
            }

            return result;
        }

        /// <summary>
        /// Generate a <see cref="StringIdSet"/>.
        /// </summary>
        /// <typeparam name="T">Type of <see cref="IMetadataProvider"/>.</typeparam>
        /// <param name="enumerable">Instance to extract values from.</param>
        /// <returns>Returns a <see cref="StringIdSet"/> containing the IDs of the values in
        /// <paramref name="enumerable"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="enumerable"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">An item has an invalid ID.</exception>
        public static StringIdSet ToStringIdSet<T>(
            this IEnumerable<T> enumerable)
            where T : class, IMetadataProvider
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException(nameof(enumerable));
            }

            var capacity = DetermineCapacity(enumerable);
            // The projection is lazy, so Id() errors appear while the set is being filled, not at
            // this call.
            return new StringIdSet(capacity, enumerable.Select(e => e.Id()));
        }

        /// <summary>
        /// Gives the exact count for generic or non-generic collections without enumerating them.
        /// For a plain sequence it returns -1, so a lazy query is never run twice. For example, a
        /// List of 5 gives 5 and a LINQ Where gives -1.
        /// </summary>
        private static int DetermineCapacity<T>(IEnumerable<T> enumerable)
        {
            if (enumerable is ICollection<T> collection)
            {
                return collection.Count;
            }

            if (enumerable is ICollection c)
            {
                return c.Count;
            }

            return -1;
        }
    }
}
