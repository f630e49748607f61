/*
 * Lets designer code generation persist an ObjectDataSourceParameter as a call to its (string,
 * Type, object) constructor, passing Name, DataType and Value in that order. Any other value or
 * target type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Telerik.Reporting
{
    internal class ObjectDataSourceParameterConverter : TypeConverter
    {
        /// <summary>
        /// Claiming InstanceDescriptor support tells the serializer it can ask this converter for a
        /// constructor call.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext descriptorContext, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(
                descriptorContext,
                destinationType
            );
        }

        public override object ConvertTo(ITypeDescriptorContext descriptorContext, CultureInfo cultureInfo, object originalValue, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                ObjectDataSourceParameter parameter = originalValue as ObjectDataSourceParameter;
                if (null != parameter)
                {
                    // The type array and the value array must stay aligned position by position
                    // with the target constructor's parameters; changing one without the other
                    // breaks the generated call.
                    Type[] types = new Type[] { typeof(string), typeof(Type), typeof(object) };
                    object[] values = new object[] { parameter.Name, parameter.DataType, parameter.Value };
                    Type type = typeof(ObjectDataSourceParameter);
                    ConstructorInfo constructor = type.GetConstructor(types);
                    return new InstanceDescriptor(constructor, values);
                }
            }
            return base.ConvertTo(
                descriptorContext,
                cultureInfo,
                originalValue,
                destinationType
            );
        }
    }
}
