using System.Collections.Generic;
using System.Collections.Specialized;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Very basic implementation of a collection that throws 'Reset' notification when changed
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NotifyingList<T> : List<T>, INotifyCollectionChanged
    {
        /// <summary>
        /// Starting with an empty handler keeps the delegate non-null, so raising needs no
        /// subscriber check until every handler is removed.
        /// </summary>
        NotifyCollectionChangedEventHandler _changed = (sender, e) => { };

        /// <summary>
        /// Implementation of collection changed - see INotifyCollectionChanged
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        /// <summary>
        /// Notify anyone listening that this collection has changed - typically because
        /// some property of the contents has changed.
        /// </summary>
        public void NotifyReset()
        {
            // Reset tells bound views to re-read the whole list, since item changes made through
            // List<T> raise no event of their own.
            if(_changed != null)
                _changed(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
