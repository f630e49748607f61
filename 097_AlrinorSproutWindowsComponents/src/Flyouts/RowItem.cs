/*
 * Holds one described row of values under a fixed non-negative index. The constructor validates
 * its arguments, fills the bindable collection from the given sequence and only then subscribes to
 * its change notifications. Later edits to Values therefore raise RowItemChanged with the row's
 * index, while the initial fill raises none. Description changes raise a property-change
 * notification instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    public class RowItem<T> : PropertyChangedBase
    {
        #region Private Fields

        private readonly int index;
        private readonly BindableCollection<T> values;
        private string description;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Throws for a negative index or a null values sequence; description is not checked and
        /// may be null.
        /// </summary>
        public RowItem(int index, string description, IEnumerable<T> values)
        {
            this.values = new BindableCollection<T>();
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            if (values is null)
            {
                throw new ArgumentNullException("values");
            }

            this.index = index;
            this.description = description;
            InitializeValues(values);
            this.values.CollectionChanged += OnCollectionChanged;
        }

        #endregion

        #region Public Events

        public event EventHandler RowItemChanged = delegate { };

        #endregion

        #region Public Properties

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                // object.Equals tolerates null on either side, so assigning equal text, including
                // null over null, raises no notification.
                if (!object.Equals(description, value))
                {
                    description = value;
                    NotifyOfPropertyChange("Description");
                }
            }
        }

        public int Index
        {
            get { return index; }
        }

        public BindableCollection<T> Values
        {
            get { return values; }
        }

        #endregion

        #region Private Methods

        private void InitializeValues(IEnumerable<T> enumerable)
        {
            using (var appender = new BindableCollectionAppender<T>(values))
            {
                appender.Clear();
                foreach (var value in enumerable)
                {
                    appender.Add(value);
                }
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // delegate instance.
            var rowItemChanged = RowItemChanged;
            if (rowItemChanged != null)
            {
                rowItemChanged(this, new RowItemChangedEventArgs(Index));
            }
        }

        #endregion
    }
}
