/*
 * Wraps a SortedList or List keyed by each item's Key from ICmSortable, plus a Dictionary-backed
 * set. In all four list types, Insert looks up the key first: it returns the existing index
 * unchanged, or adds the item, calls the OnInsertAt hook and returns -1. Removals ignore
 * out-of-range indices and call OnRemoveAt before the entry leaves the list. The disposable
 * variants dispose items on Clear, DeleteAt and Dispose(true), while their RemoveAt detaches an
 * item without disposing it. CmSet builds new sets for intersection, union and difference.
 */
namespace SelviZa.CloudWorx.Cyclone
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps items ordered by Key, so positions shift on every insert. Example: with keys 3 and 7
    /// stored, inserting key 5 lands at index 1, OnInsertAt(1) runs, and key 7 moves to index 2.
    /// </summary>
    public class CmSortedList<T> where T : ICmSortable
    {
        /// <summary>
        /// Each item is stored under its own Key; Insert checks that key first, so it never holds
        /// two entries with the same key.
        /// </summary>
        private readonly SortedList<IComparable, T> _List = new SortedList<IComparable, T>();
        public int Capacity { get { return _List.Capacity; } set { _List.Capacity = value; } }

        public int Count { get { return _List.Count; } }

        /// <summary>
        /// Keys and Values are live views in key order, so Values[i] is the same item that At(i)
        /// returns.
        /// </summary>
        public IList<IComparable> Keys { get { return _List.Keys; } }

        public IList<T> Values { get { return _List.Values; } }


        public void Clear() { _List.Clear(); }

        public int IndexOfKey(IComparable key) { return _List.IndexOfKey(key); }

        public bool TryGetValue(IComparable key, out T value) { return _List.TryGetValue(key, out value); }

        /// <summary>
        /// Looks up by key, not position; SortedList throws KeyNotFoundException when the key is
        /// absent, whereas TryGetValue returns false.
        /// </summary>
        public T this[IComparable key] { get { return _List[key]; } }

        /// <summary>
        /// Only grows capacity. Example: with capacity 16, Reserve(8) leaves it at 16.
        /// </summary>
        public void Reserve(int nitem) { if (_List.Capacity < nitem) { _List.Capacity = nitem; } }

        public int GetCount() { return _List.Count; }

        public T At(int index) { return _List.Values[index]; }

        public int Find(IComparable key) { return _List.IndexOfKey(key); }

        /// <summary>
        /// Matches by Key, so a different object with an equal key returns the stored entry's
        /// index; -1 when absent.
        /// </summary>
        public int IndexOf(T item) { return _List.IndexOfKey(item.Key); }

        /// <summary>
        /// Subclass hook; it runs while the item is still at the given index, so an override can
        /// read it.
        /// </summary>
        protected virtual void OnRemoveAt(int index) { }

        protected virtual void OnInsertAt(int index) { }

        public void DeleteAt(int index)
        {
            // Out-of-range indices return quietly, without calling the hook.
            if (index < 0 || !(index < _List.Count)) { return; }
            OnRemoveAt(index);
            _List.RemoveAt(index);
        }

        public void RemoveAt(int index) { DeleteAt(index); }

        /// <summary>
        /// insert a item to the list, if the item is already exited, the return value is the index, otherwise -1
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Insert(T item)
        {
            int index = _List.IndexOfKey(item.Key);
            if (index >= 0)
                return index;
            _List.Add(item.Key, item);
            // The key is looked up again because SortedList.Add does not report the sorted
            // position the item landed at.
            OnInsertAt(_List.IndexOfKey(item.Key));
            // A -1 result means the item was added; a non-negative result means nothing changed
            // and the argument was not stored.
            return -1;
        }

	}


    /// <summary>
    /// Same as CmSortedList, but it owns its items: Clear, DeleteAt and Dispose(true) dispose them.
    /// </summary>
    public class CmSortedDisposableList<T> : IDisposable where T: ICmSortable, IDisposable
    {
        private readonly SortedList<IComparable, T> _List = new SortedList<IComparable, T>();
        public int Capacity { get { return _List.Capacity; } set { _List.Capacity = value; } }

        public int Count { get { return _List.Count; } }

        public IList<IComparable> Keys { get { return _List.Keys; } }

        public IList<T> Values { get { return _List.Values; } }

        public void Clear()
        {
            // Every item is disposed before the list is emptied, so callers must not keep using
            // items after Clear.
            foreach (var item in _List.Values) item.Dispose();
            _List.Clear();
        }

        public int IndexOfKey(IComparable key) { return _List.IndexOfKey(key); }

        public bool TryGetValue(IComparable key, out T value) { return _List.TryGetValue(key, out value); }

        public T this[IComparable key] { get { return _List[key]; } }

        public void Reserve(int nitem) { if (_List.Capacity < nitem) { _List.Capacity = nitem; } }

        public int GetCount() { return _List.Count; }

        public T At(int index) { return _List.Values[index]; }

        public int Find(IComparable key) { return _List.IndexOfKey(key); }

        public int IndexOf(T item) { return _List.IndexOfKey(item.Key); }

        protected virtual void OnRemoveAt(int index) { }

        protected virtual void OnInsertAt(int index) { }

        public void DeleteAt(int index)
        {
            if (index < 0 || !(index < _List.Count)) { return; }
            OnRemoveAt(index);
            // Disposal comes after the hook, so OnRemoveAt still sees a live item.
            _List.Values[index].Dispose();
            _List.RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            // Unlike DeleteAt, this detaches the item without disposing it, leaving the caller
            // responsible for it.
            if (index < 0 || !(index < _List.Count)) { return; }
            OnRemoveAt(index);
            _List.RemoveAt(index);
        }


        /// <summary>
        /// insert a item to the list, if the item is already exited, the return value is the index, otherwise -1
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Insert(T item)
        {
            int index = _List.IndexOfKey(item.Key);
            if (index >= 0)
                return index;
            _List.Add(item.Key, item);
            OnInsertAt(_List.IndexOfKey(item.Key));
            return -1;
        }

        #region Destructor, Dispose stuff

        /// <summary>
        /// Set on the first Dispose call so that later calls, including the finalizer, do nothing.
        /// </summary>
        private bool _Disposed;

        /// <summary>
        /// The finalizer passes false, so items are not touched from the finalizer thread.
        /// </summary>
        ~CmSortedDisposableList()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);

            // Tell the Garbage Collector to leave this object alone, we've cleared it all up
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Dispose of other managed objects defined in this object
            // Mind the check for re-entrancy due to our finalizer
            if (_Disposed) { return; }
            _Disposed = true;
            if (isDisposing)
            {
                // Items are disposed but stay in the list, so Values and At still return them
                // afterwards.
                foreach (var item in Values) item.Dispose();
            }
        }
        #endregion

    }

	/// <summary>
	/// Keeps items in insertion order and finds keys by linear scan, so lookups cost O(n) rather
	/// than a binary search.
	/// </summary>
	public class CmList<T> where T : ICmSortable
    {
        private readonly List<T> _List = new List<T>();

        public int Capacity { get { return _List.Capacity; } set { _List.Capacity = value; } }

        public int Count    { get { return _List.Count; } }

        public IList<T> Values { get { return _List; } }

        public T this[int index] { get { return _List[index]; } }

        public void Clear() { _List.Clear(); }

        public int IndexOf(T item) { return Find(item.Key); }

        public void Reserve(int nitem) { if (_List.Capacity < nitem) { _List.Capacity = nitem; } }

        public int GetCount() { return _List.Count; }

        public T At(int index) { return _List[index]; }

        /// <summary>
        /// Returns the first item whose Key.Equals the given key, or -1 after checking every entry.
        /// </summary>
        public int Find(IComparable key) { for (int n = _List.Count, i = 0; i < n; i++) if (_List[i].Key.Equals(key)) { return i; } return -1; }

        protected virtual void OnRemoveAt(int index) { }

        protected virtual void OnInsertAt(int index) { }

        public void RemoveAt(int index)
        {
            if (index < 0 || !(index < _List.Count)) { return; }
            OnRemoveAt(index);
            _List.RemoveAt(index);
        }

        /// <summary>
        /// insert a item to the list, if the item is already exited, the return value is the index, otherwise -1
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Insert(T item)
        {
            var index = IndexOf(item);
            if (index >= 0)
                return index;
            _List.Add(item);
            // A new item is always appended, so its index is Count - 1. Example: with 2 items, the
            // new one gets index 2.
            OnInsertAt(_List.Count - 1);
            return -1;
        }
	}

    /// <summary>
    /// Unsorted counterpart of CmSortedDisposableList, with the same ownership rules: Clear,
    /// DeleteAt and Dispose(true) dispose items, and RemoveAt does not.
    /// </summary>
    public class CmDisposableList<T> : IDisposable where T : ICmSortable, IDisposable
    {
        private readonly List<T> _List = new List<T>();
        public int Capacity { get { return _List.Capacity; } set { _List.Capacity = value; } }

        public int Count { get { return _List.Count; } }
        public IList<T> Values { get { return _List; } }

        public T this[int index] { get { return _List[index]; } }

        /// <summary>
        /// Disposes every item, then empties the list.
        /// </summary>
        public void Clear() { foreach (var item in _List) item.Dispose(); _List.Clear(); }

        public int IndexOf(T item) { return Find(item.Key); }

        public void Reserve(int nitem) { if (_List.Capacity < nitem) { _List.Capacity = nitem; } }

        public int GetCount() { return _List.Count; }

        public T At(int index) { return _List[index]; }

        public int Find(IComparable key) { for (int n = _List.Count, i = 0; i < n; i++) { if (_List[i].Key.Equals(key)) { return i; } } return -1; }

        protected virtual void OnRemoveAt(int index) { }

        protected virtual void OnInsertAt(int index) { }

        public void DeleteAt(int index)
        {
            if (index < 0 || !(index < _List.Count)) { return; }
            OnRemoveAt(index);
            // Disposed after OnRemoveAt and before removal, so the hook sees a live item.
            _List[index].Dispose();
            _List.RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || !(index < _List.Count)) { return; }
            OnRemoveAt(index);
            // Detaches the item without disposing it.
            _List.RemoveAt(index);
        }

        /// <summary>
        /// insert a item to the list, if the item is already exited, the return value is the index, otherwise -1
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Insert(T item)
        {
            var index = IndexOf(item);
            if (index >= 0)
                return index;
            _List.Add(item);
            OnInsertAt(_List.Count - 1);
            return -1;
        }

        #region Destructor, Dispose stuff

        private bool _Disposed;

        ~CmDisposableList()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);

            // Tell the Garbage Collector to leave this object alone, we've cleared it all up
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Dispose of other managed objects defined in this object
            // Mind the check for re-entrancy due to our finalizer
            if (_Disposed) { return; }
            _Disposed = true;
            if (isDisposing)
            {
                // The list is not cleared after disposal, so Values still holds the disposed
                // items.
                foreach (var item in Values) item.Dispose();
            }
        }
        #endregion

    }

    /// <summary>
    /// Stores elements as Dictionary keys under T's default equality comparer; the int value is
    /// always 1 and is never read.
    /// </summary>
    public class CmSet<T> : ICollection<T>
    {
        private readonly Dictionary<T, int> _Container = new Dictionary<T, int>();

        public CmSet() { }

        public CmSet(IEnumerable<T> other)
        {
            // Duplicates in the source collapse, because Add overwrites the entry.
            foreach (var item in other) Add(item);
        }
        /// <summary>
        /// concreate a new set which contains the elements existed in both set
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CmSet<T> operator *(CmSet<T> a, CmSet<T> b)
        {
            var re = new CmSet<T>();
            // Walks a and keeps the items that b also contains. Example: {1,2,3} * {2,3,4} gives
            // {2,3}.
            foreach (var item in a) if (b.Contains(item)) re.Add(item);
            return re;
        }
        /// <summary>
        /// concrete a new set for union two set together.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CmSet<T> operator +(CmSet<T> a, CmSet<T> b)
        {
            // Copies a, then adds b, with overlapping items merging. Example: {1,2} + {2,3} gives
            // {1,2,3}.
            var re = new CmSet<T>(a);
            foreach (var item in b) re.Add(item);
            return re;
        }

        /// <summary>
        /// concrete a new set with those elements existed in a but not in b
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CmSet<T> operator -(CmSet<T> a, CmSet<T> b)
        {
            var re = new CmSet<T>();
            // Keeps the items of a that are absent from b. Example: {1,2,3} - {2} gives {1,3}.
            foreach (var item in a) if (!b.Contains(item)) re.Add(item);
            return re;
        }

        public void Add(T item)
        {
            // The indexer assignment makes adding an existing item a no-op, where Dictionary.Add
            // would throw.
            _Container[item] = 1;
        }

        public void Add(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        public void Clear()
        {
            _Container.Clear();
        }
        

        public bool Contains(T item) { return _Container.ContainsKey(item); }

        /// <summary>
        /// Writes one element per entry starting at arrayIndex; an array too short for Count
        /// elements past that point throws IndexOutOfRangeException partway through.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex) { foreach (KeyValuePair<T, int> item in _Container) array[arrayIndex++] = item.Key; }

        public int Count
        {
            get { return _Container.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a new list, so later changes to the set do not affect it.
        /// </summary>
        public IList<T> ToList()
        {
            List<T> re = new List<T>(_Container.Count);
            foreach (var item in _Container) re.Add(item.Key);
            return re;
        }

        public bool Remove(T item)
        {
            // Returns false when the item was not in the set.
            return _Container.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Follows Dictionary enumeration order, which is not sorted or guaranteed; modifying
            // the set while enumerating it throws.
            foreach (KeyValuePair<T, int> pair in _Container)
                yield return pair.Key;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (KeyValuePair<T, int> pair in _Container)
                yield return pair.Key;
        }
    }
}
