/*
 * A case-insensitive table of named values that falls back to a parent scope on lookup, exposed
 * both through IValueObject and as an IDictionary of names to values. Each entry is stored as an
 * ObjectDefinition whose Value holds the payload, so metadata such as a description stays beside
 * it. Reads through TryGetValue and the indexer consult the parent on a miss, while Count,
 * ContainsKey, Keys, Remove, Clear and enumeration touch only this scope's own table.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// A default implementation for <see cref="IValueObject"/>
    /// </summary>
    internal class ValueObject : IValueObject, IValueObjectMetadataProvider, IDictionary<string, object>
    {
        private readonly IValueObject parent;
        private readonly Dictionary<string, ObjectDefinition> objectTable;

        public ValueObject()
            : this(null)
        {
        }

        public ValueObject(IValueObject parent)
        {
            this.parent = parent;
            this.objectTable = new Dictionary<string, ObjectDefinition>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void Register(IEnumerable<ObjectDefinition> definitions)
        {
            if (definitions == null)
            {
                throw new ArgumentNullException("definitions");
            }

            foreach (var def in definitions)
            {
                this.Register(def);
            }
        }

        public void Register(ObjectDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            // Dictionary.Add throws ArgumentException when the name already exists in any letter
            // case, and ArgumentNullException for a null name; SetValue is the path that
            // overwrites.
            this.objectTable.Add(definition.Name, definition);
        }

        /// <summary>
        /// Parent entries come first, then local ones; a name defined in both is listed twice.
        /// </summary>
        public IEnumerable<IObjectMetadata> GetRegisteredObjects()
        {
            IValueObjectMetadataProvider parentProvider = this.parent as IValueObjectMetadataProvider;
            if (parentProvider != null)
            {
                foreach (var o in parentProvider.GetRegisteredObjects())
                {
                    yield return o;
                }
            }

            foreach (var o in objectTable.Values)
            {
                yield return o;
            }
        }

        public void SetValue(string name, object value)
        {
            ObjectDefinition def;
            // Only this scope is searched, so setting a name that exists only in the parent
            // creates a local entry that shadows it instead of changing the parent.
            if (!objectTable.TryGetValue(name, out def))
            {
                def = new ObjectDefinition();
                def.Name = name;
                Register(def);
            }
            def.Value = value;
        }

        public bool TryGetValue(string name, out object value)
        {
            if (TryGetValueCore(name, out value))
            {
                return true;
            }

            // A local miss defers to the parent chain; a local entry wins even when its value is
            // null.
            if (parent != null)
            {
                return parent.TryGetValue(name, out value);
            }

            value = null;
            return false;
        }

        protected virtual bool TryGetValueCore(string name, out object value)
        {
            value = null;

            ObjectDefinition def;
            if (objectTable.TryGetValue(name, out def))
            {
                value = def.Value;
                return true;
            }

            return false;
        }

        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item)
        {
            this.SetValue(item.Key, item.Value);
        }

        void ICollection<KeyValuePair<string, object>>.Clear()
        {
            this.objectTable.Clear();
        }

        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
        {
            ObjectDefinition def;
            // Matches only when the local entry exists and its value equals the given value by
            // Object.Equals.
            return objectTable.TryGetValue(item.Key, out def) && Object.Equals(def.Value, item.Value);
        }

        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            // Writes entries in local table order starting at arrayIndex; an array that is too
            // short throws IndexOutOfRangeException partway through.
            foreach (var item in (IEnumerable<KeyValuePair<string, object>>)this)
            {
                array[arrayIndex++] = item;
            }
        }

        public int Count
        {
            get { return objectTable.Count; }
        }

        bool ICollection<KeyValuePair<string, object>>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
        {
            // Removes only when both key and value match; e.g. removing ("a", 2) while a holds 1
            // returns false and keeps the entry.
            return ((ICollection<KeyValuePair<string, object>>)this).Contains(item) && objectTable.Remove(item.Key);
        }

        public void Add(string key, object value)
        {
            this.SetValue(key, value);
        }

        public object this[string key]
        {
            get 
            {
                object item;
                // A missing name reads as null here instead of throwing KeyNotFoundException, and
                // parent values are visible, unlike with ContainsKey.
                if (this.TryGetValue(key, out item))
                {
                    return item;
                }
                return null;
            }
            set
            {
                this.SetValue(key, value);
            }
        }

        bool IDictionary<string, object>.ContainsKey(string key)
        {
            return objectTable.ContainsKey(key);
        }

        ICollection<string> IDictionary<string, object>.Keys
        {
            get { return objectTable.Keys; }
        }

        bool IDictionary<string, object>.Remove(string key)
        {
            return objectTable.Remove(key);
        }

        ICollection<object> IDictionary<string, object>.Values
        {
            // Returns a new list copied from the current values, so later changes to the table do
            // not show in it.
            get { return new List<object>(GetValues()); }
        }

        private IEnumerable<object> GetValues()
        {
            foreach (var item in objectTable.Values)
            {
                yield return item.Value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<string, object>>)this).GetEnumerator();
        }

        IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator()
        {
            foreach (var item in objectTable)
            {
                // The stored ObjectDefinition is unwrapped, so callers see the value, not the
                // definition.
                yield return new KeyValuePair<string, object>(item.Key, item.Value.Value);
            }
        }
    }
}
