/*
 * Keeps key-value pairs in a doubly linked list ordered from head to tail, plus a dictionary from
 * each key to its list node, so lookups, removals and moves to the head need no list search.
 * ListMapBase owns both structures and offers protected add, remove and move hooks that subclasses
 * override, and every public add or remove goes through these hooks so the list and dictionary
 * stay in step. LRUMap gives each entry a caller-supplied size. It moves an entry to the head when
 * the entry is read through TryGetValue, and it evicts from the tail whenever the summed sizes
 * would exceed its capacity. ListMap is the plain variant: AddOrSet puts new or replaced entries
 * at the head, and AddTail appends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Subclasses create their elements through a Create factory so that their Add, Remove and
    /// Destroy overrides see the element type they expect; LRUMap casts every element to
    /// SizedElement.
    /// </summary>
    public class ListMapBase<TKey, TValue> : IEnumerable<TValue>
    {
        //-------------------------------------------------------------
        private readonly LinkedList<Element<TValue>> A;

        //-------------------------------------------------------------
        private readonly Dictionary<TKey, LinkedListNode<Element<TValue>>> B;

        //-------------------------------------------------------------
        protected LinkedListNode<Element<TValue>> InnerLookup(TKey k)
        {
            // Throws KeyNotFoundException when the key is absent, so callers such as Set rely on
            // ContainsKey having been checked first.
            return B[k];
        }

        //-------------------------------------------------------------
        protected bool InnerTryGetValue(TKey key, out LinkedListNode<Element<TValue>> value)
        {
            return B.TryGetValue(key, out value);
        }

        //-------------------------------------------------------------
        protected void MoveToHead(LinkedListNode<Element<TValue>> elt)
        {
            // Removing by node only unlinks it, so the same node object is relinked at the front
            // and the dictionary entry that points at it stays valid.
            A.Remove(elt);
            A.AddFirst(elt);
        }

        //-------------------------------------------------------------
        protected LinkedListNode<Element<TValue>> InnerHead
        {
            get
            {
                return A.First;
            }
        }

        //-------------------------------------------------------------
        protected LinkedListNode<Element<TValue>> InnerTail
        {
            get
            {
                return A.Last;
            }
        }

        //-------------------------------------------------------------
        protected ListMapBase()
        {
            B = new Dictionary<TKey, LinkedListNode<Element<TValue>>>();
            A = new LinkedList<Element<TValue>>();
        }

        //-------------------------------------------------------------
        protected ListMapBase(IEqualityComparer<TKey> comp)
        {
            // The comparer governs key lookups in the dictionary only; list order is unaffected.
            B = new Dictionary<TKey, LinkedListNode<Element<TValue>>>(comp);
            A = new LinkedList<Element<TValue>>();
        }

        //-------------------------------------------------------------
        protected virtual void Destroy(Element<TValue> e)
        {
        }

        //-------------------------------------------------------------
        protected virtual void Remove(LinkedListNode<Element<TValue>> elt)
        {
            // The order is dictionary, then list, then the Destroy hook, so when Destroy runs the
            // element can no longer be reached by key or by enumeration.
            B.Remove(elt.Value.Key);
            A.Remove(elt);
            Destroy(elt.Value);
        }

        //-------------------------------------------------------------
        protected virtual void Add(Element<TValue> e)
        {
            LinkedListNode<Element<TValue>> node = new LinkedListNode<Element<TValue>>(e);
            // New entries go to the head, which LRUMap treats as the most recently used end; a key
            // already present makes Dictionary.Add throw ArgumentException.
            A.AddFirst(node);
            B.Add(e.Key, node);
        }

        //-----------------------------------------------
        protected virtual void AddTail(Element<TValue> e)
        {
            LinkedListNode<Element<TValue>> node = new LinkedListNode<Element<TValue>>(e);
            A.AddLast(node);
            B.Add(e.Key, node);
        }

        //-------------------------------------------------------------
        protected void Set(Element<TValue> newElement)
        {
            // Replacing removes the old node through the virtual Remove and adds a fresh node
            // through the virtual Add, so the entry ends up at the head instead of keeping its
            // position: with order c, b, a, setting b gives b, c, a. In LRUMap this also subtracts
            // the old size before the new size is counted.
            LinkedListNode<Element<TValue>> old = InnerLookup(newElement.Key);
            Remove(old);
            Add(newElement);
        }

        //-------------------------------------------------------------
        public virtual void Clear()
        {
            // remove any references
            foreach (Element<TValue> e in A)
            {
                // Destroy runs for every element before either collection is emptied; Clear does
                // not go through Remove, so a subclass that keeps totals in Remove must reset them
                // in its own Clear override, as LRUMap does.
                Destroy(e);
            }
            B.Clear();
            A.Clear();
        }

        //-------------------------------------------------------------
        public bool ContainsKey(TKey key)
        {
            return B.ContainsKey(key);
        }

        //-------------------------------------------------------------
        public int Count
        {
            get
            {
                return A.Count;
            }
        }

        //-------------------------------------------------------------
        public TKey HeadKey
        {
            get
            {
                // An empty map returns default(TKey), which looks the same as a stored default
                // key; check Count first when that matters.
                if (A.First != null)
                {
                    return A.First.Value.Key;
                }
                else
                {
                    return default(TKey);
                }
            }
        }

        //-------------------------------------------------------------
        public TValue Head
        {
            get
            {
                if (A.First != null) return A.First.Value.Value;
                return default(TValue);
            }
        }

        //-------------------------------------------------------------
        public TKey TailKey
        {
            get
            {
                if (A.Last != null) return A.Last.Value.Key;
                return default(TKey);
            }
        }

        //-------------------------------------------------------------
        public TValue Tail
        {
            get
            {
                if (A.Last != null)
                {
                    return A.Last.Value.Value;
                }
                else
                {
                    return default(TValue);
                }
            }
        }

        //-------------------------------------------------------------
        public bool Remove(TKey key)
        {
            LinkedListNode<Element<TValue>> node;
            // Returns false for an absent key instead of throwing; the node overload does the
            // unlinking, so LRUMap's size bookkeeping applies here too.
            if (InnerTryGetValue(key, out node))
            {
                Remove(node);
                return true;
            }
            return false;
        }

        //-------------------------------------------------------------
        public ICollection<TKey> Keys
        {
            get
            {
                // Order follows the dictionary, not the head-to-tail list order.
                return B.Keys;
            }
        }

        //-------------------------------------------------------------
        protected virtual Element<TValue> Create(TKey key, TValue value)
        {
            // ListMap stores elements built by this factory; LRUMap uses its own three-argument
            // overload to build sized elements.
            return new Element<TValue>(key, value);
        }

        //------------------------------------------------
        public virtual bool TryGetValue(TKey key, out TValue value)
        {
            LinkedListNode<Element<TValue>> node;
            if (InnerTryGetValue(key, out node))
            {
                // Reads the value without moving the node; LRUMap overrides this method to also
                // move the node to the head, and its TryGetWithoutTouching calls this version.
                value = node.Value.Value;
                return true;
            }
            value = default(TValue);
            return false;
        }

        //-------------------------------------------------------------
        protected IEnumerable<Element<TValue>> GetInnerElementEnumerable()
        {
            return A;
        }

        //-------------------------------------------------------------
        protected IEnumerable<TValue> GetInnerValueEnumerable()
        {
            // Yields values lazily from head to tail; changing the map during enumeration makes
            // the underlying LinkedList enumerator throw InvalidOperationException.
            foreach (Element<TValue> e in A)
            {
                yield return e.Value;
            }
        }

        //-------------------------------------------------------------
        public IEnumerator<TValue> GetEnumerator()
        {
            return GetInnerValueEnumerable().GetEnumerator();
        }

        //-------------------------------------------------------------
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (IEnumerator)A.GetEnumerator();
        }

        //-------------------------------------------------------------
        protected class Element<T>
        {
            //---------------------------------------------
            public readonly T Value;

            //---------------------------------------------
            public readonly TKey Key;

            //---------------------------------------------
            public Element(TKey key, T value)
            {
                Key = key;
                Value = value;
            }

            //---------------------------------------------
            public static bool AreEqual(Element<T> left, Element<T> right)
            {
                if (!left.Key.Equals(right.Key)) return false;

                return true;
            }

            //---------------------------------------------
            public override int GetHashCode()
            {
                return (Value.GetHashCode() ^ Key.GetHashCode());
            }

            //---------------------------------------------
            public override bool Equals(object obj)
            {
                Element<T> elt = obj as Element<T>;
                if (elt == null) return false;

                return AreEqual(this, elt);
            }
        };
    };

    /// <summary>
    /// Sizes are caller-defined units summed into m_current, and capacity is a limit in the same
    /// units, not an entry count.
    /// </summary>
    public class LRUMap<TKey, TValue> : ListMapBase<TKey, TValue>
    {
        //-------------------------------------------------------------
        protected class SizedElement<T> : Element<T>
        {
            //-----------------------
            public readonly long Size;

            //-----------------------
            public SizedElement(TKey key, T value, long size)
                : base(key, value)
            {
                Size = size;
            }
        };

        //-------------------------------------------------
        public LRUMap(long capacity)
        {
            m_capacity = capacity;
        }

        //-------------------------------------------------
        public LRUMap(long capacity, IEqualityComparer<TKey> comp)
            : base(comp)
        {
            m_capacity = capacity;
        }

        //-------------------------------------------------
        private void EnsureCountUnder(long additionalSize)
        {
            // verify that we are not empty, otherwise we are done
            while (true)
            {
                // Stops once the map is empty, even if the pending size alone exceeds capacity.
                // Otherwise it evicts from the tail, the least recently used end, until the total
                // plus the incoming size fits. With capacity 100, a total of 90 and an incoming
                // size of 20, the sum is 110, so the tail goes; if the tail has size 15, the total
                // drops to 75 and 75 + 20 = 95 fits.
                if (Count <= 0) return;
                if (m_current + additionalSize <= m_capacity) return;
                // Remove resolves to the override, which lowers m_current, so each pass brings the
                // loop closer to ending.
                Remove(this.InnerTail);
            }
        }

        //-------------------------------------------------
        private long m_capacity;

        //-------------------------------------------------
        private long m_current;

        //-------------------------------------------------
        protected new virtual SizedElement<TValue> Create(TKey key, TValue value, long size)
        {
            // Hides the base two-argument Create; AddOrSet calls this overload so every element it
            // stores carries a size.
            return new SizedElement<TValue>(key, value, size);
        }

        //-------------------------------------------------
        private new void MoveToHead(LinkedListNode<Element<TValue>> elt)
        {
            // simply re-add this element
            base.MoveToHead(elt);
        }

        //-------------------------------------------------
        protected override void Remove(LinkedListNode<Element<TValue>> elt)
        {
            base.Remove(elt);
            // The cast holds because every element in an LRUMap comes from the sized Create; the
            // node's Value stays readable after unlinking, so its size can still be subtracted.
            m_current -= ((SizedElement<TValue>)elt.Value).Size;
        }

        //-------------------------------------------------
        protected override void Add(Element<TValue> e)
        {
            // The new entry is already at the head when eviction runs, so older entries are
            // evicted before it; its size is added only after eviction, so the loop compares the
            // existing total plus the incoming size against capacity.
            base.Add(e);

            // might have to remove some elements
            SizedElement<TValue> sized = (SizedElement<TValue>)e;
            EnsureCountUnder(sized.Size);
            m_current += sized.Size;
        }

        //-------------------------------------------------
        protected override void AddTail(Element<TValue> e)
        {
            base.AddTail(e);

            // might have to remove some elements
            SizedElement<TValue> sized = (SizedElement<TValue>)e;
            EnsureCountUnder(sized.Size);
            m_current += sized.Size;
        }

        //-------------------------------------------------
        public override bool TryGetValue(TKey key, out TValue value)
        {
            LinkedListNode<Element<TValue>> node;
            if (InnerTryGetValue(key, out node))
            {
                // A successful read marks the entry as most recently used by moving it to the
                // head, so it will be evicted last.
                MoveToHead(node);
                value = node.Value.Value;
                return true;
            }
            value = default(TValue);
            return false;
        }

        //-------------------------------------------------
        public bool TryGetWithoutTouching(TKey key, out TValue value)
        {
            // Calls the base implementation directly, which reads without reordering, so
            // inspecting an entry leaves the eviction order unchanged.
            return base.TryGetValue(key, out value);
        }

        //-------------------------------------------------
        public override void Clear()
        {
            base.Clear();
            // Base Clear bypasses Remove, so the running total is reset here.
            m_current = 0;
        }

        //-------------------------------------------------
        public void AddOrSet(TKey key, TValue value, long size)
        {
            // The sized element is built before the key check; an existing key is replaced through
            // Set, which subtracts the old size, puts the entry at the head and may evict others
            // to make room for the new size.
            Element<TValue> newElement = Create(key, value, size);
            if (ContainsKey(key))
            {
                Set(newElement);
            }
            else
            {
                Add(newElement);
            }
        }

        //-------------------------------------------------
        public long Capacity
        {
            get
            {
                return m_capacity;
            }
        }

        //-------------------------------------------------
        public void SetCapacity(long newCapacity)
        {
            // Zero is allowed and then evicts until the map is empty. Lowering capacity from 100
            // to 50 with a total of 80 removes tail entries until the total is at most 50.
            if (newCapacity < 0) throw SelviZa.Exceptions.IllegalArgumentExceptionFactory.ConstructFromArgumentName("newCapacity");

            m_capacity = newCapacity;
            EnsureCountUnder(0);
        }

        //-----------------------------------------------
        public IEnumerable<TValue> EnumerateWithoutTouching()
        {
            // we are using this iterator block to allow the caller to enter/exit
            // the list without mangling it's enumerator itself.  this is *much* 
            // safer.
            foreach (Element<TValue> elt in GetInnerElementEnumerable())
            {
                // Yields values from head to tail, most recent first, without moving any node, so
                // enumeration does not change the eviction order.
                yield return elt.Value;
            }
        }
    }

    //-------------------------------------------------------------
    public class ListMap<TKey, TValue> : ListMapBase<TKey, TValue>
    {
        //-------------------------------------------------
        public ListMap()
        {
        }

        //-------------------------------------------------
        public ListMap(IEqualityComparer<TKey> comp)
            : base(comp)
        {
        }

        //-------------------------------------------------
        public virtual void AddOrSet(TKey key, TValue value)
        {
            // New keys go to the head; an existing key is replaced through Set and also moves to
            // the head.
            Element<TValue> newElement = Create(key, value);
            if (ContainsKey(key))
            {
                Set(newElement);
            }
            else
            {
                Add(newElement);
            }
        }

        //-------------------------------------------------
        public virtual void AddTail(TKey key, TValue value)
        {
            // Appends at the tail; the key must not already exist, because Dictionary.Add rejects
            // duplicates.
            AddTail(Create(key, value));
        }
    }
}
