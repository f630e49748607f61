/*
 * Lets the designer's code serializer recreate a DataFieldMapping as a constructor call. It
 * reports support for InstanceDescriptor and builds one that calls the two-string constructor with
 * the mapping's Name and Alias. Any other conversion, or a value that is not a DataFieldMapping,
 * falls through to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Telerik.Reporting
{
    internal class DataFieldMappingConverter : TypeConverter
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
                DataFieldMapping dataStores = originalValue as DataFieldMapping;
                if (dataStores != null)
                {
                    // Must match the DataFieldMapping(string, string) signature exactly, or
                    // GetConstructor returns null. Name comes before Alias, matching that
                    // constructor's parameter order.
                    Type[] constructorTypes = new Type[] { typeof(String), typeof(String) };
                    object[] constructorParameterValues = new object[] { dataStores.Name, dataStores.Alias };

                    Type riType = typeof(DataFieldMapping);
                    System.Reflection.ConstructorInfo constructorInfo = riType.GetConstructor(constructorTypes);

                    return new InstanceDescriptor(constructorInfo, constructorParameterValues);
                }
            }

            return base.ConvertTo(descriptorContext, cultureInfo, originalValue, destinationType);
        }

        #endregion Types
    }
}
