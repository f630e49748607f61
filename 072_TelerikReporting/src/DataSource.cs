/*
 * Defines the base of report data sources: a designer component with a name and a calculated-field
 * list that supports binary serialization, plus a converter that lets designer code generation
 * write a CalculatedField as a constructor call. Derived classes extend serialization by
 * overriding the protected GetObjectData and chaining to the matching protected constructor. Both
 * sides use fixed string keys, which must agree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents the base class for a data source.
    /// </summary>
    [Category("Data sources")]
    [ToolboxItemFilter("VS.Telerik.Reporting.6.2.13.109", ToolboxItemFilterType.Require)]
    [Serializable]
    public abstract class DataSource : Component, ISerializable, ISimpleDataSource, IDataSource
    {
        private readonly CalculatedFieldCollection calculatedFields = new CalculatedFieldCollection();
        private string name;

        /// <summary>
        /// Gets or sets the name of the data source.
        /// </summary>
        /// <value>The name of the data source.</value>
        [DefaultValue("")]
        [Browsable(false)]
        public string Name
        {
            get
            {
                // A non-empty stored name wins. Null or empty counts as unset, so the site's name
                // shows through, and without a site the result is an empty string.
                if (!string.IsNullOrEmpty(this.name))
                {
                    return this.name;
                }

                if(this.Site != null)
                {
                    return this.Site.Name;
                }
                return string.Empty;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets calculated fields collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Gets the calculated fields collection")]
        [Category("Data")]
        public CalculatedFieldCollection CalculatedFields
        {
            get { return this.calculatedFields; }
        }

        /// <summary>
        /// Found by the designer serializer through the ShouldSerialize naming convention; an empty
        /// list is left out of generated code.
        /// </summary>
        internal bool ShouldSerializeCalculatedFields()
        {
            return CalculatedFields.Count > 0;
        }

        string IDataSource.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        IEnumerable<CalculatedField> ISimpleDataSource.CalculatedFields
        {
            get
            {
                return this.CalculatedFields;
            }
        }

        IEnumerable<DataSourceParameter> ISimpleDataSource.Parameters
        {
            get
            {
                // Plain data sources have no parameters, so the interface sees an empty sequence;
                // ObjectDataSourceBase reimplements this member with its own list.
                yield break;
            }
        }

        protected DataSource()
        {
        }

        protected DataSource(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            // Keys must match those in GetObjectData; the readonly field may be assigned here
            // because this is a constructor.
            this.Name = serializationInfo.GetString("Name");
            this.calculatedFields = (CalculatedFieldCollection)serializationInfo.GetValue("CalculatedFields", typeof(CalculatedFieldCollection));
        }

        protected virtual void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            // Writes the Name property, which may be the site's name, so a deserialized copy holds
            // that name as its stored value.
            serializationInfo.AddValue("Name", this.Name);
            serializationInfo.AddValue("CalculatedFields", this.CalculatedFields);
        }

        void ISerializable.GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            this.GetObjectData(serializationInfo, streamingContext);
        }
    }

    internal class CalculatedFieldConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (typeof(InstanceDescriptor) == destinationType)
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            CalculatedField cf = value as CalculatedField;
            if (cf != null && typeof(InstanceDescriptor) == destinationType)
            {
                return CreateInstanceDescriptor(cf);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        internal InstanceDescriptor CreateInstanceDescriptor(CalculatedField cf)
        {
            List<Type> types = new List<Type>();
            List<object> values = new List<object>();

            // Picks the shortest CalculatedField constructor that keeps every set value, since a
            // later argument forces all earlier ones. With only Expression set, all three flags
            // fire and the call is (string, Type, string), with Name possibly empty or null and
            // DataType null. With only Name set it is (string), and with nothing set it is the
            // parameterless constructor.
            bool hasName = !string.IsNullOrEmpty(cf.Name);
            bool hasDataType = (null != cf.DataType);
            bool hasExpression = !string.IsNullOrEmpty(cf.Expression);
            if (hasName || hasDataType || hasExpression)
            {
                types.Add(typeof(string));
                values.Add(cf.Name);
            }
            if (hasDataType || hasExpression)
            {
                types.Add(typeof(Type));
                values.Add(cf.DataType);
            }
            if (hasExpression)
            {
                types.Add(typeof(string));
                values.Add(cf.Expression);
            }

            // The descriptor pairs that constructor with the values in the same order, which code
            // generation turns into a new CalculatedField(...) expression.
            ConstructorInfo constructor = typeof(CalculatedField).GetConstructor(types.ToArray());
            return new InstanceDescriptor(constructor, values.ToArray());
        }
    }
}
