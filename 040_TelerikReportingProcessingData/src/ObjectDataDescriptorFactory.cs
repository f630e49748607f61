/*
 * Chooses how row values will be read from an arbitrary enumerable. Data readers, typed lists
 * (including those behind an IListSource), DataRow sequences, bindable scalar items and other
 * typed items each get a dedicated descriptor. A source falls back to GenericObjectDataDescriptor
 * when its item type cannot be found, is object, or implements ICustomTypeDescriptor. The item
 * type is sought in this order: generic dictionary entry type, then the return type of a public
 * int indexer, then the IEnumerable<T> element type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    static class ObjectDataDescriptorFactory
    {
        internal const bool IgnoreCase = true;

        public static IObjectDataDescriptor CreateDataDescriptor(IObjectDataProvider provider, IEnumerable enumerable)
        {
            // The reader check comes first, so a reader that also implements IListSource or
            // ITypedList is still read as a reader.
            var dataReader = enumerable as IDataReader;

            if (dataReader != null)
            {
                return new DataReaderDescriptor(provider, dataReader);
            }

            var listSource = enumerable as IListSource;

            if (listSource != null)
            {
                // The source is replaced by its list, and every later check runs on that list.
                enumerable = listSource.GetList();
            }

            var typedList = enumerable as ITypedList;

            if (typedList != null)
            {
                // An empty accessor array asks for the properties of the list's items themselves,
                // not those of a nested list.
                return new PropertyObjectDataDescriptor(provider, typedList.GetItemProperties(new PropertyDescriptor[0]));
            }

            // Dictionaries are checked before the indexer. For example, Dictionary<int,string>
            // yields KeyValuePair<int,string>; without this step its int indexer would make the
            // item type string.
            var itemType = GetDictionaryItemType(enumerable.GetType());

            if (null == itemType)
            {
                //figure out the item type = the return value of the Item property
                var itemProp = enumerable.GetType().GetProperty("Item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, null, new Type[] { typeof(int), }, null);
                // An indexer that returns object tells nothing, so the search continues.
                // ArrayList, for example, ends with no item type and gets the generic descriptor.
                if (itemProp != null && itemProp.PropertyType != typeof(object))
                {
                    itemType = itemProp.PropertyType;
                }
            }
            if (null == itemType)
            {
                //get the type of object enumerated by the enumerable
                var enumerableType = enumerable.GetType();
                // Takes the first IEnumerable<T> interface found, so a type implementing several
                // gets whichever one GetInterfaces returns first.
                itemType = GetEnumerableItemType(enumerableType);
            }

            if (null != itemType && itemType != typeof(object))
            {
                if (itemType == typeof(DataRow))
                {
                    return new DataRowDescriptor(provider);
                }
                else
                {
                    // Item types that implement ICustomTypeDescriptor skip both typed descriptors
                    // below and reach the generic one.
                    var isCTD = typeof(ICustomTypeDescriptor).IsAssignableFrom(itemType);

                    if (!isCTD)
                    {
                        // Bindable scalar items get SimpleObjectDataDescriptor; any other item
                        // type has its properties read once from the type.
                        if (IsBindableType(itemType))
                        {
                            return new SimpleObjectDataDescriptor(provider, itemType);
                        }
                        else
                        {
                            return new PropertyObjectDataDescriptor(provider, TypeDescriptor.GetProperties(itemType));
                        }
                    }
                }
            }

            return new GenericObjectDataDescriptor(provider);
        }

        private static Type GetEnumerableItemType(Type t)
        {
            var interfaces = t.GetInterfaces();
            foreach (var i in interfaces)
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                {
                    return i.GetGenericArguments()[0];
                }
            }
            return null;
        }

        public static Type GetDictionaryItemType(Type t)
        {
            var interfaces = t.GetInterfaces();
            foreach (var i in interfaces)
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                {
                    return typeof(KeyValuePair<,>).MakeGenericType(i.GetGenericArguments());
                }
            }
            return null;
        }

        /// <summary>
        /// Accepts primitives, string, DateTime, decimal, Guid and byte[], plus value types with
        /// one generic argument over one of these. So int? qualifies, and
        /// KeyValuePair&lt;int,int&gt; does not because it has two arguments.
        /// </summary>
        internal static bool IsBindableType(Type type)
        {
            return type.IsPrimitive
                || type == typeof(string)
                || type == typeof(DateTime)
                || type == typeof(decimal)
                || type == typeof(Guid)
                || type == typeof(byte[])
                || (type.IsValueType
                    && type.IsGenericType
                    && type.GetGenericArguments().Length == 1
                    && IsBindableType(type.GetGenericArguments()[0]));
        }
    }
}
