/*
 * Holds the data members produced for one member expression, keyed by Key so that each distinct
 * key keeps one member. CreateSlots builds one slot per expression, named after it. When a member
 * enumerable is set, enumeration hands it the stored members and lets it produce the sequence;
 * otherwise the dictionary's values are returned directly. Only adding, lookup, counting and
 * enumeration work; the other ICollection operations throw NotSupportedException.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    [DebuggerDisplay("{Name} (DataMemberSlot)")]
    class DataMemberSlot : ICollection<DataMember>
    {
        public static IList<DataMemberSlot> CreateSlots(IList<MemberExpression> list)
        {
            int n = list.Count;

            List<DataMemberSlot> createdSlots = new List<DataMemberSlot>(n);
            for (int i = 0; i < n; i++)
            {
                MemberExpression item = list[i];
                createdSlots.Add(new DataMemberSlot(item.Name, item));
            }

            return createdSlots;
        }

        readonly IDataMemberEnumerable memberEnumerator;
        readonly Dictionary<Key, DataMember> members = new Dictionary<Key, DataMember>();

        public DataMemberSlot(string name, IDataMemberEnumerable memberEnumerator)
        {
            this.Name = name;
            this.memberEnumerator = memberEnumerator;
        }

        public ICollection<DataMember> Items
        {
            get { return this.members.Values; }
        }

        public string Name { get; private set; }

        #region Find / Add

        public DataMember Find(Key key)
        {
            DataMember member;
            // Returns null when no member has the key.
            members.TryGetValue(key, out member);

            return member;
        }

        public void Add(DataMember item)
        {
            // A member whose key is already present replaces the earlier one, so Count is the
            // number of distinct keys.
            this.members[item.Key] = item;
        }
        #endregion

        #region IEnumerable

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        public IEnumerator<DataMember> GetEnumerator()
        {
            // A slot created with a null member enumerable falls back to the dictionary's own
            // value order.
            if (memberEnumerator == null)
            {
                return members.Values.GetEnumerator();
            }

            return memberEnumerator.GetEnumerator(this.members.Values);
        }

        #region ICollection members

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(DataMember item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(DataMember[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool Remove(DataMember item)
        {
            throw new NotSupportedException();
        }

        public int Count
        {
            get { return this.members.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion
    }
}
