/*
 * Describes and reads the fields of items from an object data source, using one descriptor for
 * each enumeration. ObjectDataDescriptorBase keeps the provider's calculated fields. On the first
 * GetProperties call it appends the field list reported by the subclass, then caches both lists. A
 * field read goes first to the subclass's TryGetValueInternal, then to the name-first TryGetValue
 * overload with the wrapping data object. The subclasses handle items exposed as one Item value,
 * items read through a fixed PropertyDescriptorCollection, DataRows, arbitrary objects inspected
 * with TypeDescriptor, and the current record of an IDataReader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    internal abstract class ObjectDataDescriptorBase : SimpleDataContext, IObjectDataDescriptor
    {
        /// <summary>
        /// Calculated fields come first in this list, followed by the data properties once
        /// GetProperties has run.
        /// </summary>
        private readonly PropertyDescriptorCollection propertiesAndCalculatedFields;
        /// <summary>
        /// Null until the first GetProperties call; after that it holds the cached data properties
        /// without calculated fields.
        /// </summary>
        private PropertyDescriptorCollection properties;

        protected ObjectDataDescriptorBase(ISimpleDataProvider provider)
			: base(provider)
        {
            this.propertiesAndCalculatedFields = new PropertyDescriptorCollection(null, false);
            // A null provider or null CalculatedFields leaves the list empty.
            if (provider != null && provider.CalculatedFields != null)
            {
                foreach (CalculatedField calculatedField in provider.CalculatedFields)
                {
                    this.propertiesAndCalculatedFields.Add(new DataObjectBase.PropertyDescriptor(calculatedField.Name, calculatedField.DataType));
                }
            }
        }

        /// <summary>
        /// Only the first call does any work, and the data passed on that call decides the cached
        /// lists; later calls return them even for different data. Example: with one calculated
        /// field Total and data properties Id and Name, includeCalculatedFields true gives Total,
        /// Id, Name and false gives Id, Name.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(object data, bool includeCalculatedFields)
        {
            if (this.properties == null)
            {
                this.properties = new PropertyDescriptorCollection(null, false);
                PropertyDescriptorCollection result = this.GetPropertiesInternal(data);
                // A null result from the subclass still leaves properties non-null, so an empty
                // list is cached and never rebuilt.
                if (result != null)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        PropertyDescriptor propertyDescriptor = result[i];
                        // A descriptor whose component type does not derive from DataObjectBase is
                        // replaced by a DataObjectBase.PropertyDescriptor with the same name and
                        // property type.
                        if (!typeof(DataObjectBase).IsAssignableFrom(propertyDescriptor.ComponentType))
                        {
                            propertyDescriptor = new DataObjectBase.PropertyDescriptor(propertyDescriptor.Name, propertyDescriptor.PropertyType);
                        }
                        this.properties.Add(propertyDescriptor);
                        this.propertiesAndCalculatedFields.Add(propertyDescriptor);
                    }
                }
            }

            return includeCalculatedFields ? this.propertiesAndCalculatedFields : this.properties;
        }

        protected abstract PropertyDescriptorCollection GetPropertiesInternal(object data);

        /// <summary>
        /// The subclass lookup is tried first. A name it does not know is retried through the
        /// name-first TryGetValue overload with the data object. If both fail, value is set to
        /// null.
        /// </summary>
        bool IObjectDataDescriptor.TryGetValue(ObjectDataEnumerable.DataObject dataObject, string name, out object value)
        {
            if (TryGetValueInternal(name, dataObject.Data, out value))
            {
                return true;
            }
            if (TryGetValue(name, dataObject, out value))
            {
                return true;
            }

            value = null;
            return false;
        }

        protected abstract bool TryGetValueInternal(string name, object data, out object value);

        /// <summary>
        /// Only builds the exception; callers must throw it themselves.
        /// </summary>
        protected static Exception FieldNotFound(string name)
		{
			return new ObjectDataSourceException("Field '{0}' does not exist.", name);
		}
    }

    /// <summary>
    /// Describes items that are single values, exposing each whole item as one field named Item of
    /// the given DataType.
    /// </summary>
    internal class SimpleObjectDataDescriptor : ObjectDataDescriptorBase
    {
        public Type DataType { get; private set; }               

        public SimpleObjectDataDescriptor(IObjectDataProvider provider, Type dataType)
            : base(provider)
        {
            this.DataType = dataType;
        }

        /// <summary>
        /// The name check ignores case, so "item" or "ITEM" also returns the whole item; any other
        /// name fails here.
        /// </summary>
        protected override bool TryGetValueInternal(string name, object data, out object value)
        {
            if (string.Compare("Item", name, true) == 0)
            {
                value = data;
                return true;
            }

            value = null;
            return false;
        }

        /// <summary>
        /// The single Item descriptor is created with this class as its component type, so the base
        /// class replaces it with a DataObjectBase.PropertyDescriptor of the same name and type.
        /// </summary>
        protected override PropertyDescriptorCollection GetPropertiesInternal(object data)
        {
            var itemCollection = new PropertyDescriptorCollection(new PropertyDescriptor[]
            {
                TypeDescriptor.CreateProperty(typeof(SimpleObjectDataDescriptor), "Item", this.DataType)
            });

            return itemCollection;
        }
    }     
              
    /// <summary>
    /// Reads fields through a supplied PropertyDescriptorCollection, applied to each raw item.
    /// </summary>
    internal class PropertyObjectDataDescriptor : ObjectDataDescriptorBase
    {
        public PropertyDescriptorCollection Properties { get; private set; }

        public PropertyObjectDataDescriptor(IObjectDataProvider provider, PropertyDescriptorCollection properties)
            : base(provider)
        {
            this.Properties = properties;
        }

        protected override bool TryGetValueInternal(string name, object data, out object value)
        {
            // Find is called with ignoreCase true, so a field name matches a property regardless
            // of case; the descriptor's GetValue then reads the value from the raw item.
            PropertyDescriptor propertyDescriptor = this.Properties.Find(name, true);

            if (propertyDescriptor != null)
            {
                value = propertyDescriptor.GetValue(data);
                return true;
            }
            value = null;
            return false;
        }        
        
        protected override PropertyDescriptorCollection GetPropertiesInternal(object data)
        {
            return this.Properties;
        }
    }

    /// <summary>
    /// Reads the fields of DataRow items by column ordinal, keyed on the upper-cased column name.
    /// </summary>
    internal class DataRowDescriptor : ObjectDataDescriptorBase
    {
        /// <summary>
        /// Built from the table of the first DataRow read and reused for all later rows.
        /// </summary>
        private IDictionary<string, int> nameIndex;

        public DataRowDescriptor(IObjectDataProvider provider)
			: base(provider)
        {
        }

        /// <summary>
        /// Returning null means GetProperties lists only the calculated fields for DataRows.
        /// </summary>
        protected override PropertyDescriptorCollection GetPropertiesInternal(object data)
        {
            return null;
        }

        protected override bool TryGetValueInternal(string name, object data, out object value)
        {
            // Items that are not DataRows give no value here.
            DataRow row = data as DataRow;
            if (row != null)
            {
                if (this.nameIndex == null)
                {
                    DataTable table = row.Table;
                    this.nameIndex = new Dictionary<string, int>();
                    // Walking from the last column to the first lets lower ordinals overwrite
                    // higher ones, so among names that differ only in case the first column wins:
                    // columns Id and ID both map to key ID, which is set to 1 and then to 0.
                    for (int i = table.Columns.Count - 1; i >= 0; i--)
                    {
                        this.nameIndex[table.Columns[i].ColumnName.ToUpper()] = i;
                    }
                }
                int ordinal;
                // A null name is treated as an empty string. Both the keys and the lookup go
                // through ToUpper with the current culture, so the match ignores case.
                if (this.nameIndex.TryGetValue((name ?? "").ToUpper(), out ordinal))
                {
                    value = row[ordinal];
                    return true;
                }
            }
            value = null;
            return false;
        }
    }

    /// <summary>
    /// Reads the fields of arbitrary objects through TypeDescriptor, caching property descriptors
    /// per type.
    /// </summary>
    internal class GenericObjectDataDescriptor : ObjectDataDescriptorBase
    {
        /// <summary>
        /// Shared across all instances; every access is made while holding a lock on the map.
        /// </summary>
        static readonly Dictionary<Type, PropertyDescriptorCollection> typeMap = new Dictionary<Type, PropertyDescriptorCollection>();

        public GenericObjectDataDescriptor(IObjectDataProvider provider)
			: base(provider)
        {
        }

        protected override bool TryGetValueInternal(string name, object data, out object value)
        {
            // A null item has no fields.
            if (data != null)
            {
                Type dataType = data.GetType();
                // Types the factory reports as bindable, and that do not describe themselves, are
                // treated as single values: only the name Item, in any case, returns the item
                // itself, and other names fail.
                if (!(data is ICustomTypeDescriptor) && ObjectDataDescriptorFactory.IsBindableType(dataType))
                {
                    if (string.Compare("Item", name, true) == 0)
                    {
                        value = data;
                        return true;
                    }
                }
                else
                {
                    PropertyDescriptorCollection properties;
                    // The check and the insert happen under one lock, so only one thread at a time
                    // fills the cache, and a later thread reading the same type finds the stored
                    // collection.
                    lock (typeMap)
                    {
                        if (!typeMap.TryGetValue(dataType, out properties))
                        {
                            // Properties are taken from the instance rather than only its type,
                            // because TypeDescriptor.GetProperties(object) honours a custom
                            // description supplied by the instance.
                            properties = TypeDescriptor.GetProperties(data);
                            // Types implementing ICustomTypeDescriptor can report different
                            // properties for each instance, so their collections are rebuilt on
                            // every read instead of being cached by type.
                            if (IsCachingAllowed(dataType))
                            {
                                typeMap[dataType] = properties;
                            }
                        }
                    }

                    // Property names are matched ignoring case.
                    PropertyDescriptor propertyDescriptor = properties.Find(name, true);
                    if (null != propertyDescriptor)
                    {
                        value = propertyDescriptor.GetValue(data);
                        return true;
                    }
                }
            }
            value = null;
            return false;
        }

        private static bool IsCachingAllowed(Type type)
        {
            return !typeof(ICustomTypeDescriptor).IsAssignableFrom(type);
        }
       
        /// <summary>
        /// Called once by the base class, with the data given to the first GetProperties call.
        /// </summary>
        protected override PropertyDescriptorCollection GetPropertiesInternal(object data)
        {
            return TypeDescriptor.GetProperties(data);
        }
    }

    /// <summary>
    /// Reads fields from the current record of an IDataReader by ordinal; the item passed in is not
    /// used for these lookups.
    /// </summary>
    internal class DataReaderDescriptor : ObjectDataDescriptorBase
    {
        /// <summary>
        /// Null until the first lookup, and it stays null if the reader is closed at that moment.
        /// </summary>
        private IDictionary<string, int> nameIndex;

        private readonly IDataReader reader;

        public DataReaderDescriptor(IObjectDataProvider provider, IDataReader reader)
            : base(provider)
        {
            this.reader = reader;
        }

        protected override bool TryGetValueInternal(string name, object data, out object value)
        {
            this.EnsureNameIndex();

            int ordinal;
            // Names are upper-cased for both keys and lookup, so matching ignores case; a null
            // name becomes an empty string.
            if (this.nameIndex.TryGetValue((name ?? "").ToUpper(), out ordinal))
            {
                // The value comes from whatever record the reader is on at call time, so a read
                // made after the reader has moved on returns the newer record's value.
                value = this.reader.GetValue(ordinal);
                return true;
            }

            // Names that are not among the reader's columns go to the base class's TryGetValue
            // with the raw item.
            return base.TryGetValue(name, data, out value);
        }

        /// <summary>
        /// The list is built from the last column to the first, so columns A, B, C are listed as C,
        /// B, A.
        /// </summary>
        protected override PropertyDescriptorCollection GetPropertiesInternal(object data)
        {
            if (!this.reader.IsClosed)
            {
                PropertyDescriptorCollection result = new PropertyDescriptorCollection(null, false);
                for (int i = this.reader.FieldCount - 1; i >= 0; i--)
                {
                    string name = this.reader.GetName(i);
                    Type type = this.reader.GetFieldType(i);
                    result.Add(new DataObjectBase.PropertyDescriptor(name, type));
                }
                return result;
            }
            else
            {
                // A closed reader gives an empty list, which the base class then caches for the
                // life of the descriptor.
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
        }

        private void EnsureNameIndex()
        {
            if (this.nameIndex == null)
            {
                this.BuildNameIndex();
            }
        }

        private void BuildNameIndex()
        {
            if (!this.reader.IsClosed)
            {
                this.nameIndex = new Dictionary<string, int>();
                // The backward walk lets the lowest ordinal win when column names differ only in
                // case.
                for (int i = this.reader.FieldCount - 1; i >= 0; i--)
                {
                    this.nameIndex[this.reader.GetName(i).ToUpper()] = i;
                }
            }
        }
    }
}
