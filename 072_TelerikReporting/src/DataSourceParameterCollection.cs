using System;
using System.Collections.ObjectModel;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents a collection of <see cref="Telerik.Reporting.DataSourceParameter">data source parameters</see>.
    /// </summary>
    [Serializable]
    internal class DataSourceParameterCollection : Collection<DataSourceParameter>
    {
        /// <summary>
        /// Gets a paramber from the Items collection with a specified name.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>Telerik.Reporting.DataSourceParameter or null.</returns>
        public DataSourceParameter this[string name]
        {
            get
            {
                // The lookup is a linear, case-sensitive scan. With duplicate names, the first one
                // wins, and the result is null when none match.
                foreach (DataSourceParameter item in this.Items)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        #region .ctor        

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourceParameterCollection"/> class.
        /// </summary>
        public DataSourceParameterCollection()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourceParameterCollection"/> class.
        /// </summary>
        /// <param name="parameters">A sequence of SourceParameter items.</param>
        public DataSourceParameterCollection(DataSourceParameter[] parameters)
        {
            // A null array throws. Items are added directly to the inner list without going
            // through InsertItem.
            foreach (DataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourceParameterCollection"/> class.
        /// </summary>
        /// <param name="parameters">Another SourceParameter collection.</param>
        public DataSourceParameterCollection(DataSourceParameterCollection parameters)
        {
            // The source collection's parameter instances are shared, not cloned.
            foreach (DataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        #endregion .ctor
        /// <summary>
        ///  Determines whether the SourceParameterCollection contains a specified value.
        /// </summary>
        /// <param name="name">The name of the parameter</param>
        /// <returns>True if the parameter collection contains the specified item. Otherwise returns false.</returns>
        public bool Contains(string name)
        {
            foreach (DataSourceParameter item in this.Items)
            {
                if (item.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a parameter to the collection.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        public void Add(string name)
        {
            // Adding does not check whether the name already exists.
            this.Items.Add(new DataSourceParameter(name));
        }

        /// <summary>
        /// Adds a parameter to the collection.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public void Add(string name, object value)
        {
            this.Items.Add(new DataSourceParameter(name, value));
        }

        /// <summary>
        /// Adds a range of parameters to the current data source parameter collection.
        /// </summary>
        /// <param name="parameters">A sequence of DataSourceParameter items.</param>
        public void AddRange(DataSourceParameter[] parameters)
        {
            foreach (DataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Adds a range of parameters to the current data source parameter collection.
        /// </summary>
        /// <param name="parameters">Another DataSourceParameter collection.</param>
        public void AddRange(DataSourceParameterCollection parameters)
        {
            // Passing this same collection throws, because the list would be modified while it is
            // being enumerated.
            foreach(DataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Copies the elements from the current data source parameter collection to a new array.
        /// </summary>
        /// <returns>Array of DataSourceParameter.</returns>
        public DataSourceParameter[] ToArray()
        {
            // This is a shallow copy. Changing an element in the array changes the same element in
            // the collection.
            DataSourceParameter[] destination = new DataSourceParameter[this.Items.Count];
            this.Items.CopyTo(destination, 0);
            return destination;
        }
    } 
}
