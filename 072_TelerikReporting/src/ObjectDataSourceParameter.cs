using System;
using System.ComponentModel;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents a parameter to an <see cref="Telerik.Reporting.ObjectDataSource">object data source</see>.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ObjectDataSourceParameterConverter))]
    public class ObjectDataSourceParameter : DataSourceParameter
    {
        /// <summary>
        /// The type is held as an assembly-qualified name string rather than as a Type.
        /// </summary>
        private string dataTypeName;
        /// <summary>
        /// The data type in which the value of the parameter should be converted to if automatic detection is not
        /// performed or if the type cannot be detected. 
        /// </summary>
        /// <value>
        /// System.Type. 
        /// </value>
        [Description("The data type of the parameter.")]
        [Category("Data")]
        [DefaultValue(null)]
        [MergableProperty(true)]
        [TypeConverter(typeof(SystemTypeConverter))]
        public Type DataType
        {
            get
            {
                if (!string.IsNullOrEmpty(this.dataTypeName))
                {
                    // Type.GetType returns null when the name cannot be resolved, for example when
                    // its assembly is not loadable. The getter can therefore yield null even
                    // though a type was set.
                    return Type.GetType(this.dataTypeName);
                }
                return null;
            }

            set
            {
                string newTypeValue;
                if (null != value)
                {
                    newTypeValue = value.AssemblyQualifiedName;
                }
                else
                {
                    newTypeValue = null;
                }

                // Names are compared, so assigning the same type again raises no DataType
                // notification.
                if (this.dataTypeName != newTypeValue)
                {
                    this.dataTypeName = newTypeValue;
                    this.NotifyPropertyChanged("DataType");
                }
            }
        }
        #region .ctor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameter"/> class.
        /// </summary>
        public ObjectDataSourceParameter()
            : this(null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameter"/> class.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        public ObjectDataSourceParameter(string name)
            : this(name, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameter"/> class.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="dataType">The data type in which the value of the parameter should 
        /// be converted to. </param>
        public ObjectDataSourceParameter(string name, Type dataType)
            : this(name, dataType, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDataSourceParameter"/> class.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="dataType">The data type in which the value of the parameter should 
        /// be converted to. </param>
        /// <param name="value">The value of the parameter.</param>
        public ObjectDataSourceParameter(
            string name, 
            Type dataType, 
            object value)
        {
            // These go through the property setters, so the type is converted to its name and
            // change notifications fire before any caller has had a chance to subscribe.
            this.Name = name;
            this.DataType = dataType;
            this.Value = value;
        }

        #endregion .ctor
    }
}
