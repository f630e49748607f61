/*
 * Exposes a record of values to name-based lookup and to the ComponentModel property system.
 * DataObjectBase sends every lookup through TryGetValue, which turns null, DBNull and SQL nulls
 * into null, while subclasses resolve names in TryGetValueOverride. The nested PropertyDescriptor
 * reads values back through the same indexer. SqlDataObject resolves names against a positional
 * value array whose names and property list come from a shared SqlDataContext.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    abstract class DataObjectBase : CustomTypeDescriptor, IDataObject, IValueObject
    {
        public abstract object RawData { get; }

        protected abstract PropertyDescriptorCollection GetPropertiesInternal();

        /// <summary>
        /// A found member returns true even when its value becomes null, so callers can tell a
        /// missing name from a null value; for example, a column holding DBNull yields true with
        /// value null.
        /// </summary>
        public bool TryGetValue(string name, out object value)
        {
            if (this.TryGetValueOverride(name, out value))
            {
                if (IsObjectNull(value))
                    value = null;

                return true;
            }

            value = null;
            return false;
        }

        protected virtual bool TryGetValueOverride(string name, out object value)
        {
            // RawData is matched case-insensitively, as a fallback that every subclass can reach
            // through base.
            if (string.Compare(name, "RawData", true) == 0)
            {
                value = this.RawData;
                return true;
            }

            value = null;
            return false;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return this.GetProperties(null);
        }

        /// <summary>
        /// The attributes filter is ignored; each call returns the subclass's full collection.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return this.GetPropertiesInternal();
        }

        #region IDataObject Members

        /// <summary>
        /// Unknown members and null values both come back as null through this indexer.
        /// </summary>
        object IDataObject.this[string member]
        {
            get
            {
                object value;
                if (this.TryGetValue(member, out value))
                    return value;

                return null;
            }
        }

        #endregion

        private static bool IsObjectNull(object value)
        {
            if (null == value || DBNull.Value == value || IsObjectSqlNull(value))
                return true;

            return false;
        }

        private static bool IsObjectSqlNull(object value)
        {
            INullable nullableType = value as INullable;
            return null != nullableType && nullableType.IsNull;
        }


        /// <summary>
        /// Read-only descriptor: SetValue and ResetValue do nothing, and values are fetched by Name
        /// through the IDataObject indexer, so they follow the same resolution and null handling as
        /// TryGetValue.
        /// </summary>
        internal class PropertyDescriptor : System.ComponentModel.PropertyDescriptor
        {
            private readonly Type propertyType;
            public PropertyDescriptor(string name, Type propertyType)
                : base(name, null)
            {
                this.propertyType = propertyType;
            }

            #region Overrides
            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override Type ComponentType
            {
                get { return typeof(DataObjectBase); }
            }

            public override object GetValue(object component)
            {
                DataObjectBase dataObject = component as DataObjectBase;
                // Only DataObjectBase instances can be read; any other component throws
                // ArgumentException.
                if (null == dataObject)
                    throw new ArgumentException();

                return ((IDataObject)dataObject)[this.Name];
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override Type PropertyType
            {
                get { return this.propertyType; }
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }

            #endregion
        }
    }

    class SqlDataObject : DataObjectBase
    {
        #region Fields
        private readonly SqlDataContext context;
        private readonly object[] values;
        #endregion

        /// <summary>
        /// A SQL row is its own raw data, so "RawData" resolves to the object itself.
        /// </summary>
        public override object RawData { get { return this; } }

        public SqlDataObject(SqlDataContext context, object[] values)
        {
            this.context = context;
            this.values = values;
        }

        #region DataObjectBase Members

        protected override bool TryGetValueOverride(string name, out object value)
        {
            // Columns are checked first: the name is upper-cased before searching context.Names,
            // so "total" and "Total" both match an entry "TOTAL". The position found indexes
            // values, so values must be in the same order as Names.
            int index = Array.IndexOf(this.context.Names, name.ToUpper());
            if (-1 != index)
            {
                value = this.values[index];
                return true;
            }
            // Names that are not columns go to the context with this row as data, then to the
            // RawData fallback.
            if (this.context.TryGetValue(name, this, out value))
                return true;

            return base.TryGetValueOverride(name, out value);
        }

        protected override PropertyDescriptorCollection GetPropertiesInternal()
        {
            return this.context.Properties;
        }

        #endregion
    }
}
