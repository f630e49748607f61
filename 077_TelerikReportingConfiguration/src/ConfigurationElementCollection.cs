/*
 * Generic base that lets typed collections of configuration elements be used as ICollection<T>.
 * Subclasses supply element creation and key selection through the two abstract overrides, which
 * the sealed base overrides forward to after a cast to T. The public members delegate to the
 * protected Base methods of ConfigurationElementCollection, so ordering, keys and locking follow
 * that class.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    public abstract class ConfigurationElementCollection<T> : ConfigurationElementCollection, ICollection<T>
        where T : System.Configuration.ConfigurationElement
    {
        protected sealed override ConfigurationElement CreateNewElement()
        {
            return this.CreateNewElementOverride();
        }

        protected sealed override object GetElementKey(ConfigurationElement element)
        {
            return this.GetElementKeyOverride((T)element);
        }

        protected abstract T CreateNewElementOverride();

        protected abstract object GetElementKeyOverride(T element);

        #region ICollection<T> Members

        public void AddRange(IEnumerable<T> items)
        {
            if (items != null)
            {
                foreach (T item in items)
                {
                    this.Add(item);
                }
            }
        }

        public void Add(T item)
        {
            this.BaseAdd(item);
        }

        public void Clear()
        {
            this.BaseClear();
        }

        public bool Contains(T item)
        {
            return -1 != this.BaseIndexOf(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // T[] is passed where the base method expects a ConfigurationElement[], relying on
            // array covariance.
            base.CopyTo(array, arrayIndex);
        }

        #endregion

        #region Public Methods

        public int IndexOf(T element)
        {
            return this.BaseIndexOf(element);
        }

        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }

        #endregion

        #region ICollection<T> Members

        bool ICollection<T>.IsReadOnly
        {
            // Taken from ConfigurationElement.IsReadOnly(), so it follows the configuration
            // object's own read-only state.
            get { return this.IsReadOnly(); }
        }

        System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
        {
            // Count is reread on each pass and items are fetched by position, so removing items
            // during enumeration shifts which ones are visited.
            for(int index = 0; index < this.Count; index++)
            {
                yield return (T)this.BaseGet(index);
            }
        }

        public bool Remove(T item)
        {
            int index = BaseIndexOf(item);
            // A negative index means the item is absent; the method reports false instead of
            // throwing.
            if( index < 0 )
            {
                return false;
            }

            this.BaseRemoveAt(index);
            return true;
        }
        #endregion

        public T this[int index]
        {
            get
            {
                return (T)this.BaseGet(index);
            }
            set
            {
                // An occupied slot is emptied first so that inserting at the same index replaces
                // the element rather than pushing it one place back.
                if (this.BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }
    }
}
