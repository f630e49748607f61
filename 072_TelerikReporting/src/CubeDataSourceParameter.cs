using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents a parameter to an <see cref="Telerik.Reporting.CubeDataSource">cube data source</see>.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CubeDataSourceParameterConverter))]
    public class CubeDataSourceParameter : DataSourceParameter
    {
        #region .ctor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CubeDataSourceParameter"/> class.
        /// </summary>
        public CubeDataSourceParameter()
            : this(null)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CubeDataSourceParameter"/> class.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        public CubeDataSourceParameter(string name)
            : this(name, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CubeDataSourceParameter"/> class.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public CubeDataSourceParameter(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        #endregion .ctor
    }

    /// <summary>
    /// Lets the designer write a CubeDataSourceParameter into generated code as a call to its
    /// (string, object) constructor, so both Name and Value survive the round trip.
    /// </summary>
    internal class CubeDataSourceParameterConverter : TypeConverter
    {
        #region Types

        public override bool CanConvertTo(ITypeDescriptorContext descriptorContext, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
                return true;

            return base.CanConvertTo(descriptorContext, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext descriptorContext, System.Globalization.CultureInfo cultureInfo, object originalValue, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                CubeDataSourceParameter param = originalValue as CubeDataSourceParameter;
                if (param != null)
                {
                    // This array must match a public constructor signature exactly. If it does
                    // not, GetConstructor returns null and the InstanceDescriptor has nothing to
                    // call.
                    Type[] constructorTypes = new Type[] { typeof(String), typeof(object) };
                    object[] constructorParameterValues = new object[] { param.Name, param.Value };

                    Type paramType = typeof(CubeDataSourceParameter);
                    System.Reflection.ConstructorInfo constructorInfo = paramType.GetConstructor(constructorTypes);

                    return new InstanceDescriptor(constructorInfo, constructorParameterValues);
                }
            }

            // Any other destination type, or a value that is not a CubeDataSourceParameter, gets
            // the default TypeConverter behaviour.
            return base.ConvertTo(descriptorContext, cultureInfo, originalValue, destinationType);
        }

        #endregion Types
    }
}
