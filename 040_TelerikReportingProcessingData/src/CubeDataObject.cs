/*
 * Represents one row of a cube result as a data object. Its field values come from a
 * CubeDataContext shared by many rows and from a value array held by this row. Lookups ask the
 * context first, then find the property descriptor whose name matches and read the slot at that
 * descriptor's position.
 */
using System;
using System.ComponentModel;

namespace Telerik.Reporting.Processing.Data
{
    internal class CubeDataObject : DataObjectBase
    {
        private readonly CubeDataContext context;
        private readonly object[] values;

        public override object RawData
        {
            get { return this; }
        }

        public CubeDataObject(CubeDataContext context, object[] values)
        {
            this.context = context;
            this.values = values;
        }

        /// <summary>
        /// Values are looked up in order: a value the context computes, then the positional slot
        /// whose descriptor matches the name ignoring case, then the base lookup. A descriptor
        /// index past the end of values also falls through to the base.
        /// </summary>
        protected override bool TryGetValueOverride(string name, out object value)
        {
            if (context.TryGetValue(name, this, out value))
            {
                return true;
            }
            PropertyDescriptorCollection properties = context.Properties;
            System.ComponentModel.PropertyDescriptor property = properties.Find(name, true);
            if (property != null)
            {
                int index = properties.IndexOf(property);
                if (index < values.Length)
                {
                    value = values[index];
                    return true;
                }
            }

            return base.TryGetValueOverride(name, out value);
        }

        protected override PropertyDescriptorCollection GetPropertiesInternal()
        {
            return context.Properties;
        }
    }
}
