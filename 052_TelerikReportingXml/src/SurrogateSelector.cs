/*
 * Chooses the surrogate that may replace an object before it is written or after it is read, with
 * separate registrations for each direction. Registrations are either exact per type, holding an
 * instance or a factory, or predicate rules checked in order. Lookups try the exact map first and
 * then the rules. A rule's result is stored in the map, so later lookups of that type hit the map
 * directly. GetObjectToSerialize and GetDeserializedObject pick the surrogate by the object's
 * runtime type and return the object unchanged when none applies.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Xml
{
    internal class SurrogateSelector : ISerializationSurrogate
    {
        /// <summary>
        /// Pairs a type test with the factory that builds a surrogate for accepted types.
        /// </summary>
        private class Item
        {
            public Predicate<Type> AcceptType;
            public Func<Type, ISerializationSurrogate> CreateSurrogate;
        }

        /// <summary>
        /// Values are either an ISerializationSurrogate or a Func&lt;ISerializationSurrogate&gt;,
        /// and GetSurrogate tells them apart at lookup.
        /// </summary>
        private readonly IDictionary<Type, object> serializationMap;
        private readonly IDictionary<Type, object> deserializationMap;

        /// <summary>
        /// Rules are tested in insertion order, and the first match wins.
        /// </summary>
        private readonly IList<Item> serializationItems = new List<Item>();
        private readonly IList<Item> deserializationItems = new List<Item>();

        public SurrogateSelector()
        {
            this.serializationMap = new Dictionary<Type, object>();
            this.deserializationMap = new Dictionary<Type, object>();
        }

        #region protected members
        protected void AddSerializationSurrogate(
            Predicate<Type> acceptType,
            Func<Type, ISerializationSurrogate> createSurrogate)
        {
            this.serializationItems.Add(new Item { AcceptType = acceptType, CreateSurrogate = createSurrogate });
        }

        protected void AddSerializationSurrogate(Type type, ISerializationSurrogate serializationSurrogate)
        {
            // Registering the same type again replaces the earlier entry.
            this.serializationMap[type] = serializationSurrogate;
        }

        protected void AddSerializationSurrogate(Type type, Func<ISerializationSurrogate> createSurrogate)
        {
            // The factory runs on every lookup of this type, so each call may return a new
            // surrogate.
            this.serializationMap[type] = createSurrogate;
        }

        protected void AddDeserializationSurrogate(
            Predicate<Type> acceptType,
            Func<Type, ISerializationSurrogate> createSurrogate)
        {
            this.deserializationItems.Add(new Item { AcceptType = acceptType, CreateSurrogate = createSurrogate });
        }

        protected void AddDeserializationSurrogate(Type serializableType, ISerializationSurrogate deserializationSurrogate)
        {
            this.deserializationMap[serializableType] = deserializationSurrogate;
        }

        protected void AddDeserializationSurrogate(Type serializableType, Func<ISerializationSurrogate> createSurrogate)
        {
            this.deserializationMap[serializableType] = createSurrogate;
        }
        #endregion

        #region ISerializationSurrogate members
        public virtual ISerializationSurrogate GetSerializationSurrogate(Type type)
        {
            ISerializationSurrogate s = GetSurrogate(this.serializationMap, type);

            if (s != null)
            {
                return s;
            }

            s = GetSurrogate(this.serializationItems, type);

            if (s != null)
            {
                // Storing the result means a rule's factory runs once per type; factories
                // registered directly in the map are not stored this way and run on each lookup.
                this.AddSerializationSurrogate(type, s);
                return s;
            }

            return null;
        }

        public virtual ISerializationSurrogate GetDeserializationSurrogate(Type serializableType)
        {
            ISerializationSurrogate s = GetSurrogate(this.deserializationMap, serializableType);

            if (s != null)
            {
                return s;
            }

            s = GetSurrogate(this.deserializationItems, serializableType);

            if (s != null)
            {
                this.AddDeserializationSurrogate(serializableType, s);
                return s;
            }

            return null;
        }

        /// <summary>
        /// The first rule whose predicate accepts the type builds the surrogate, and its factory
        /// may still return null.
        /// </summary>
        private static ISerializationSurrogate GetSurrogate(IList<Item> items, Type type)
        {
            foreach (Item i in items)
            {
                if (i.AcceptType.Invoke(type))
                {
                    return i.CreateSurrogate.Invoke(type);
                }
            }

            return null;
        }

        /// <summary>
        /// An entry of any other kind stored under the type yields null.
        /// </summary>
        private static ISerializationSurrogate GetSurrogate(IDictionary<Type, object> map, Type t)
        {
            object s;

            if (map.TryGetValue(t, out s))
            {
                ISerializationSurrogate ss = s as ISerializationSurrogate;

                if (ss != null)
                {
                    return ss;
                }

                Func<ISerializationSurrogate> cs = s as Func<ISerializationSurrogate>;

                if (cs != null)
                {
                    return cs.Invoke();
                }
            }

            return null;
        }

        /// <summary>
        /// A null object has no surrogate.
        /// </summary>
        private ISerializationSurrogate GetSerializationSurrogate(object o)
        {
            return o == null ? null : this.GetSerializationSurrogate(o.GetType());
        }

        private ISerializationSurrogate GetDeserializationSurrogate(object o)
        {
            return o == null ? null : this.GetDeserializationSurrogate(o.GetType());
        }

        /// <summary>
        /// Picks the surrogate by the runtime type of o; null and unmatched objects come back as
        /// they are.
        /// </summary>
        public virtual object GetDeserializedObject(object o)
        {
            ISerializationSurrogate s = this.GetDeserializationSurrogate(o);
            return s == null ? o : s.GetDeserializedObject(o);
        }

        public virtual object GetObjectToSerialize(object o)
        {
            ISerializationSurrogate s = this.GetSerializationSurrogate(o);
            return s == null ? o : s.GetObjectToSerialize(o);
        }
        #endregion       
    }
}
