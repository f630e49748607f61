/*
 * Shares the settings, the culture and the current type resolver between the XML reader and
 * writer, and supplies their common conversion helpers. Culture is fixed to invariant so that text
 * converts the same everywhere. TypeResolver stays null until a subclass sets it from the
 * settings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Xml;

namespace Telerik.Reporting.Xml
{
    internal abstract class ObjectXmlReaderWriterBase
    {
        protected const string DefaultNamespacePrefix = "";

        private readonly SerializationSettings settings;
        private readonly CultureInfo culture;

        public CultureInfo Culture
        {
            get
            {
                return this.culture;
            }
        }

        protected SerializationSettings Settings
        {
            get
            {
                return this.settings;
            }
        }

        protected ITypeResolver TypeResolver
        {
            get;
            set;
        }

        protected ObjectXmlReaderWriterBase(SerializationSettings settings)
        {
            this.settings = settings;
            this.culture = CultureInfo.InvariantCulture;
        }

        protected virtual string GetPropertyName(string propName)
        {
            return propName;
        }

        /// <summary>
        /// Asks the settings' resolver factory for the resolver of the given default namespace.
        /// Null settings or no factory give null, which turns off resolver lookups and surrogates.
        /// </summary>
        protected ITypeResolver GetTypeResolver(string defaultNs)
        {
            ITypeResolver result;

            if (this.settings != null && this.settings.TypeResolver != null)
            {
                result = this.settings.TypeResolver.GetResolver(defaultNs);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// The argument is not consulted: the current resolver acts as the surrogate when it
        /// implements ISerializationSurrogate.
        /// </summary>
        protected ISerializationSurrogate GetSurrogate(object o)
        {
            return this.TypeResolver as ISerializationSurrogate;
        }

        protected static TypeConverter GetTypeConverter(PropertyDescriptor prop)
        {
            if (prop == null)
            {
                return null;
            }

            // Enums always get a new EnumConverter, whatever converter the property declares.
            TypeConverter result = prop.PropertyType.IsEnum ? new EnumConverter(prop.PropertyType) : prop.Converter;

            if (ObjectXmlReaderWriterBase.IsValidConverter(result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// A converter counts only when it converts both to and from string, so one-way converters
        /// are ignored.
        /// </summary>
        protected static bool IsValidConverter(TypeConverter converter)
        {
            return converter != null && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
        }

        protected virtual ITypeDescriptorContext CreateTypeDescriptorContext(object instance, PropertyDescriptor propertyDescriptor)
        {
            // The context carries the owning object and property, so converters can reach services
            // through the instance.
            return new TypeDescriptorContext { PropertyDescriptor = propertyDescriptor, Instance = instance };
        }
    }
}
