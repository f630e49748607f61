/*
 * Holds entities as a read-only collection keyed by their Id. It keeps a list of the non-null
 * entities and builds an id-to-entity dictionary from that list only on first read. Enumeration,
 * Count, lookups and CopyTo all read that dictionary, so entities sharing an Id collapse to the
 * last one in the list. The mutating collection members throw, and Refresh is the only way to
 * change the contents.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    public sealed class EntityCollection<TValue> : IEntityCollection<TValue> where TValue : class, IEntity
    {
        private IDictionary<string, TValue> CoreGetDictionary ()
        {
            // When two entities share an Id, the later one overwrites the earlier. For example,
            // entities a and b both with Id "x" give a dictionary of one entry holding b.
            var ret = new Dictionary<string, TValue>(m_persistentCollection.Count);
            foreach (var v in m_persistentCollection)
            {
                var key = v.Id;
                ret [key] = v;
            }
            return ret;
        }

        public EntityCollection () : this (Enumerable.Empty<TValue> ())
        {
        }

        public EntityCollection (IEnumerable<TValue> values)
        {
            // The Lazy can be created before the list is assigned because CoreGetDictionary only
            // runs on first access. Filtering out nulls keeps v.Id in CoreGetDictionary from
            // dereferencing null.
            m_collection = new Lazy<IDictionary<string, TValue>> (CoreGetDictionary);
            m_persistentCollection = new List<TValue> (values.Where (v => v != null));
        }

        public IEnumerator<TValue> GetEnumerator () { return m_collection.Value.Values.GetEnumerator (); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () { return this.GetEnumerator (); }

        /// <summary>
        /// Counts distinct Ids, not the entities that were passed in.
        /// </summary>
        public int Count { get { return m_collection.Value.Count; } }

        public bool IsReadOnly { get { return true; } }

        public void Add (TValue item) { throw new System.NotSupportedException (); }

        public void Clear () { throw new System.NotSupportedException (); }

        public bool Contains (TValue item)
        {
            // Membership is decided by Id alone, so a different object with an Id already present
            // counts as contained.
            return item == null ? false : Contains (item.Id);
        }

        public bool Contains (string id)
        {
            return id == null ? false : m_collection.Value.ContainsKey (id);
        }

        public void CopyTo (TValue[] array, int arrayIndex) { m_collection.Value.Values.CopyTo (array, arrayIndex); }

        public bool Remove (TValue item) { throw new System.NotSupportedException (); }

        public bool Remove (string id) { throw new System.NotSupportedException (); }

        public TValue Find (string id)
        {
            if (id != null)
            {
                TValue ret;
                if (m_collection.Value.TryGetValue (id, out ret))
                    return ret;
            }

            return default (TValue);
        }

        public IList<TValue> FindMany (ISet<string> ids)
        {
            if (ids == null)
                return System.Linq.Enumerable.Empty<TValue> ().ToArray ();

            var pc = m_collection.Value;
            var coll = new List<TValue> (ids.Count);
            foreach (var id in ids)
            {
                TValue v;
                // Ids with no entry are skipped, so the result can be shorter than the set.
                if (id != null && pc.TryGetValue (id, out v) && v != null)
                    coll.Add (v);
            }

            return coll;
        }

        /// <summary>
        /// Takes the changes into the collection: removed entities leave it, new and modified ones
        /// are (re)placed by their ids; the index is rebuilt on the next access.
        /// </summary>
        public void Refresh (IEnumerable<TValue> newEntities, IEnumerable<TValue> modifiedEntities, IEnumerable<TValue> removedEntities)
        {
            var removedIds = new HashSet<string> ((removedEntities ?? Enumerable.Empty<TValue> ()).Where (v => v != null).Select (v => v.Id));
            var changed = (newEntities ?? Enumerable.Empty<TValue> ()).Concat (modifiedEntities ?? Enumerable.Empty<TValue> ()).Where (v => v != null).ToList ();
            // Changed Ids join the removal set so that old versions leave the list before the new
            // ones are appended. If the same Id is both new and modified, both stay in the list
            // and the modified one wins in the index.
            removedIds.UnionWith (changed.Select (v => v.Id));
            m_persistentCollection = m_persistentCollection.Where (v => !removedIds.Contains (v.Id)).Concat (changed).ToList ();
            // A fresh Lazy drops the old index, so the next read rebuilds it from the new list.
            m_collection = new Lazy<IDictionary<string, TValue>> (CoreGetDictionary);
        }

        private ICollection<TValue> m_persistentCollection;
        private Lazy<IDictionary<string, TValue>> m_collection;
    }
}
