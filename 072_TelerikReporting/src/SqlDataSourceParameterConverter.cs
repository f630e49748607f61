/*
 * Lets designer code generation persist a SqlDataSourceParameter as a call to its (string, DbType,
 * object) constructor with Name, DbType and Value. Other values and target types fall through to
 * the base TypeConverter, including an InstanceDescriptor request for anything that isn't a
 * SqlDataSourceParameter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Data;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Telerik.Reporting
{
    internal class SqlDataSourceParameterConverter : TypeConverter
    {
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
                SqlDataSourceParameter parameter = originalValue as SqlDataSourceParameter;
                if (null != parameter)
                {
                    // The two arrays must stay in step with each other and with the constructor's
                    // parameter order, or the constructor lookup and the generated call no longer
                    // match.
                    Type[] types = new Type[] { typeof(string), typeof(DbType), typeof(object) };
                    object[] values = new object[] { parameter.Name, parameter.DbType, parameter.Value };
                    Type type = typeof(SqlDataSourceParameter);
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
