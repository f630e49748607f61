using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents a collection of <see cref="Telerik.Reporting.ObjectDataSourceParameter">object data source parameters</see>.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ObjectDataSourceParameterCollectionConverter))]
    [System.ComponentModel.Editor(
        "Telerik.Reporting.Design.ObjectDataSourceParameterCollectionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
        typeof(System.Drawing.Design.UITypeEditor))]
    public class ObjectDataSourceParameterCollection : Collection<ObjectDataSourceParameter>
    {
        /// <summary>
        /// Gets a parameter from the Items collection with a specified name.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>Telerik.Reporting.ObjectDataSourceParameter or null.</returns>
        public ObjectDataSourceParameter this[string name]
        {
            get
            {
                // The lookup is a linear, case-sensitive scan. Duplicate names are allowed, and
                // only the first match is returned. The result is null when there is no match.
                foreach (ObjectDataSourceParameter item in this.Items)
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
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameterCollection"/> class.
        /// </summary>
        public ObjectDataSourceParameterCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameterCollection"/> class.
        /// </summary>
        /// <param name="parameters">A sequence of ObjectDataSourceParameter items.</param>
        public ObjectDataSourceParameterCollection(ObjectDataSourceParameter[] parameters)
        {
            // A null array throws during enumeration. Adding through Items bypasses any InsertItem
            // override.
            foreach (ObjectDataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameterCollection"/> class.
        /// </summary>
        /// <param name="parameters">Another ObjectDataSourceParameter collection.</param>
        public ObjectDataSourceParameterCollection(ObjectDataSourceParameterCollection parameters)
        {
            // The same parameter instances are shared with the source collection, not copied.
            foreach (ObjectDataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        #endregion .ctor

        /// <summary>
        /// Determines whether the OnjectDataSourceParameterCollection contains a specified value.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>True if the parameter collection contains the specified item. Otherwise returns false.</returns>
        public bool Contains(string name)
        {
            // The comparison is case-sensitive and ordinal. A null name matches a parameter whose
            // Name is null.
            foreach (ObjectDataSourceParameter item in this.Items)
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
            // No duplicate-name check is made, so Add can create a second parameter with the same
            // name.
            this.Items.Add(new ObjectDataSourceParameter(name));
        }

        /// <summary>
        /// Adds a parameter to the collection.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="dataType">The data type in which the value of the parameter should 
        /// be converted to</param>
        public void Add(string name, Type dataType)
        {
            this.Items.Add(new ObjectDataSourceParameter(name, dataType));
        }

        /// <summary>
        /// Adds a parameter to the collection.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="dataType">The data type in which the value of the parameter should 
        /// be converted to</param>
        /// <param name="value">The value of the parameter.</param>
        public void Add(
            string name,
            Type dataType,
            object value)
        {
            this.Items.Add(new ObjectDataSourceParameter(name, dataType, value));
        }

        /// <summary>
        /// Adds a range of parameters to the current data source parameter collection.
        /// </summary>
        /// <param name="parameters">A sequence of ObjectDataSourceParameter items.</param>
        public void AddRange(ObjectDataSourceParameter[] parameters)
        {
            // Items are added one at a time. A null argument throws partway, although with an
            // array nothing has been added by then.
            foreach (ObjectDataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Adds a range of parameters to the current data source parameter collection.
        /// </summary>
        /// <param name="parameters">Another DataSourceParameter collection.</param>
        public void AddRange(ObjectDataSourceParameterCollection parameters)
        {
            foreach(ObjectDataSourceParameter item in parameters)
            {
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Copies the elements from the current data source parameter collection to a new array.
        /// </summary>
        /// <returns>Array of ObjectDataSourceParameter.</returns>
        public ObjectDataSourceParameter[] ToArray()
        {
            // This is a shallow copy: the array is new, but its elements are the same parameter
            // objects.
            ObjectDataSourceParameter[] destination = new ObjectDataSourceParameter[this.Items.Count];
            this.Items.CopyTo(destination, 0);
            return destination;
        }
    }
}
