/*
 * Writes an object graph as XML through a caller-supplied XmlWriter. Serialize picks a type
 * resolver for the default namespace and keeps it in TypeResolver. Every later name and prefix
 * lookup reads that property, so Serialize must run before any other writing method. The root gets
 * an element named after its resolved type, plus xmlns declarations. WriteValue then handles each
 * value by its TypeMapping: primitives become text, collections become one element per item, and
 * other objects become their properties. Properties that convert to strings are written first as
 * attributes and the rest as child elements, and surrogates may replace any value before it is
 * written.
 */
namespace Telerik.Reporting.Xml
{
	using System;
	using System.Xml;
	using System.Linq;
	using System.Reflection;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Collections;
	using Telerik.Reporting.Xml.Obsolete;
	
	internal class ObjectXmlWriter : ObjectXmlReaderWriterBase
	{
		private readonly XmlWriter writer;

		public ObjectXmlWriter(XmlWriter xmlWriter, SerializationSettings settings)
			: base(settings)
		{
			this.writer = xmlWriter;
		}

        /// <summary>
        /// Returns the replacement from the surrogate that GetSurrogate finds for o, or o itself;
        /// WriteContent compares the result by reference to tell whether a replacement happened.
        /// </summary>
        private object GetObjectToSerialize(object o)
        {
            var surrogate = this.GetSurrogate(o);
            if (surrogate != null)
            {
                return surrogate.GetObjectToSerialize(o);
            }

            return o;
        }
		
		TypeName ResolveName(object o)
		{
			if (o == null)
				throw new ArgumentNullException();

			return ResolveName(o.GetType());
		}

		TypeName ResolveName(Type type)
		{
			TypeName typeName;

			if (TryResolveName(type, out typeName))
				return typeName;

			// A type the resolver does not know stops serialization with a plain Exception, which
			// Serialize passes on without wrapping.
			var message = string.Format("Cannot resolve type '{0}'", type);
			throw new Exception(message);
		}

		bool TryResolveName(Type type, out TypeName typeName)
		{
			typeName = null;

			var resolver = this.TypeResolver;
			return (resolver != null && resolver.ResolveName(type, out typeName));
		}

		internal void Serialize(object obj, string defaultNamespace)
		{
			// Must be set before SerializeCore, because every name and prefix lookup reads it; it
			// stays set after this call returns.
			this.TypeResolver = this.GetTypeResolver(defaultNamespace);
		    
            try
            {
                this.SerializeCore(obj);
            }
            catch (TargetInvocationException x)
            {
                ThrowSerializationException(x.InnerException);
            }
		}

	    private static void ThrowSerializationException(Exception exception)
	    {
	        // An existing SerializationException is rethrown as it is; any other exception is
	        // wrapped with the resources message, so callers catch a single type.
	        if (exception is SerializationException)
	        {
	            throw exception;
	        }
	        else
	        {
	            throw new SerializationException(Resources.SerializationErrorMessage, exception);
	        }
	    }

		private void SerializeCore(object obj)
		{
            // The surrogate applies before the name is resolved, so the root element is named
            // after the replacement's type.
            obj = GetObjectToSerialize(obj);
			var typeName = ResolveName(obj);

			string prefix;
			// The result is ignored; for an unregistered namespace the prefix stays null, and
			// XmlWriter then picks the prefix itself.
			this.TypeResolver.GetPrefix(typeName.Namespace, out prefix);
			this.WriteStartElement(prefix, typeName.Namespace, typeName.Name);

			// Declarations are attributes, so they have to follow the root start tag and come
			// before any content.
			this.WriteNamespaces();

			// True makes an ordinary root object write its properties straight into the root
			// element instead of inside a second element named after its type.
			this.WriteValue(obj, true);
			this.WriteEndElement();
		}

		private void WriteNamespaces()
		{
			var resolver = this.TypeResolver;
			if (resolver != null)
			{
				// Empty namespaces are skipped, as are namespaces already bound in scope, such as
				// the root's own, so no duplicate xmlns attribute is written.
				foreach (var ns in resolver.GetNamespaces())
				{
					if (!string.IsNullOrEmpty(ns))
					{
					    if (this.writer.LookupPrefix(ns) == null)
					    {
					        string prefix;
					        resolver.GetPrefix(ns, out prefix);
					        this.writer.WriteAttributeString("xmlns", prefix, null, ns);
					    }
					}
				}
			}
		}

		internal void WriteValue(object value)
		{
			this.WriteValue(value, false);
		}

		/// <summary>
		/// value must not be null. isReadOnly comes from the property in WriteElement: a read-only
		/// property puts the object's properties straight inside the property element, while a
		/// writable one adds an element named after the value's type in between.
		/// </summary>
		internal void WriteValue(object value, bool isReadOnly)
		{
			switch (TypeMapper.GetTypeMapping(value.GetType()))
			{
				case TypeMapping.Primitive:
					this.WritePrimitive(value);
					break;
				// Collections get no wrapper element here, so the items of a nested collection
				// land directly in the enclosing element.
				case TypeMapping.Collection:
					this.WriteCollection((IEnumerable)value);
					break;
				default:
					if (isReadOnly)
						this.WriteContent(value);
					else
						this.WriteContentElement(value);
					break;
			}
		}

		void WriteStartElement(TypeName t)
		{
			var ns = t.Namespace;
			var name = t.Name;
			this.WriteStartElement(ns, name);
		}

		void WriteStartElement(string name)
		{
			this.writer.WriteStartElement(name);
		}

		void WriteStartElement(string ns, string name)
		{
			this.writer.WriteStartElement(name, ns);
		}

		void WriteStartElement(string prefix, string ns, string name)
		{
			this.writer.WriteStartElement(prefix, name, ns);
		}
		
		void WriteEndElement()
		{
			this.writer.WriteEndElement();
		}

		void WriteContentElement(object obj)
		{
			this.WriteStartElement(this.ResolveName(obj));
			this.WriteContent(obj);
			this.WriteEndElement();
		}

		/// <summary>
		/// Used for properties declared as object: a non-null value always gets an element named
		/// after its runtime type inside the property element, and null becomes Settings.NullString
		/// text.
		/// </summary>
		private void WriteObjectContent(object obj)
		{
            if (obj == null)
            {
                this.writer.WriteString(Settings.NullString);
            }
            else
            {
                this.WriteStartElement(ResolveName(obj));
                this.WriteValue(obj, true);
                this.WriteEndElement();
            }
		}

		void WriteContent(object obj)
		{
            // XmlWriter needs attributes before child elements, so properties that become elements
            // are held back and written after the loop; the two lists stay index-aligned, pairing
            // each property with its possibly replaced value.
            var deffered = new List<PropertyDescriptor>();
            var defferedValues = new List<object>();
            foreach (PropertyDescriptor property in GetPropertiesToWrite(obj))
            {
                object value = property.GetValue(obj);

                var serializationValue = GetObjectToSerialize(value);

                // Only values that no surrogate replaced can become attributes, and only when the
                // declared property type is primitive or has a converter; a replaced value always
                // becomes a child element.
                if (object.ReferenceEquals(value, serializationValue) && CanWriteAsAttribute(property))
                {
                    this.WriteAttribute(property, serializationValue);
                }
                else
                {
                    deffered.Add(property);
                    defferedValues.Add(serializationValue);
                }
            }

            for (int i = 0; i < deffered.Count; i++)
            {
                WriteElement(deffered[i], defferedValues[i]);
            }

            // Extra elements follow all property elements, still inside obj's element.
            if (obj is IXmlElementWriter)
            {
                ((IXmlElementWriter)obj).WriteElements(this.writer);
            }
		}

		private static IEnumerable<PropertyDescriptor> GetPropertiesToWrite(object obj)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(obj))
			{
                // ShouldSerializeValue is commonly false when the value equals its
                // DefaultValueAttribute or a ShouldSerialize method declines, and such properties
                // are omitted.
                if (IsPropertySerializable(prop) && prop.ShouldSerializeValue(obj))
                {
					yield return prop;
				}
			}
		}
		
        private static bool CanWriteAsAttribute(PropertyDescriptor property)
        {
            return TypeHelper.IsPrimitiveType(property.PropertyType) || ObjectXmlReaderWriterBase.GetTypeConverter(property) != null;
        }

        private void WriteElement(PropertyDescriptor desc, object value)
        {
			// An empty collection produces no element at all, while null still does, because
			// WriteObjectContent or PrepareValue turns it into Settings.NullString.
			if (ShoulSerializeValue(value))
			{
				this.WriteStartElement(desc.Name);

                if (desc.PropertyType == typeof(object))
                {
                    this.WriteObjectContent(value);
                }
                else
                {
                    // PrepareValue turns the value into a string when the property's converter or
                    // IConvertible applies; otherwise the object itself goes to WriteValue.
                    object preparedValue = this.PrepareValue(desc, value);
                    this.WriteValue(preparedValue, desc.IsReadOnly);
                }

				this.WriteEndElement();
			}
		}

        private object PrepareValue(PropertyDescriptor desc, object value)
        {
            string s;
            if (this.TryConvertToString(value, desc, out s))
            {
                return s;
            }

            return value;
        }

		private static bool ShoulSerializeValue(object propValue)
		{
			if (propValue == null)
				return true;

			// Non-collections are always written, and a collection only if it yields at least one
			// item; an empty list makes WriteElement skip the property.
			return (!TypeHelper.IsCollection(propValue.GetType())) || ShouldSerializeCollection(propValue as IEnumerable);
		}

		private static bool ShouldSerializeCollection(IEnumerable collection)
		{
			return collection != null && collection.GetEnumerator().MoveNext();
		}

		private void WritePrimitive(object obj)
		{
			string s = this.ConvertToString(obj, null);
			if (s != null)
				this.writer.WriteString(s);
			else
				throw new XmlSerializerExcepion(string.Format("Type {0} can not be converter to string", obj.GetType().FullName));
		}

		private void WriteCollection(IEnumerable collection)
		{
            // Null items, and items a surrogate maps to null, are skipped without trace. Primitive
            // items are wrapped in an element named after their type, IXmlSerializable items get a
            // type element around WriteValue's output, and all others are left to WriteValue.
            foreach (var item in collection)
            {
                var value = GetObjectToSerialize(item); 
                if (value != null)
                {
                    if (TypeHelper.IsPrimitiveType(value.GetType()))
                    {
                        WritePrimitiveCollectionItem(value);
                    }
                    else if (value is IXmlSerializable)
                    {
                        WriteStartElement(ResolveName(value));
                        WriteValue(value);
                        WriteEndElement();
                    }
                    else
                    {
                        WriteValue(value);
                    }
                }
            }
		}

		private void WritePrimitiveCollectionItem(object value)
		{
			this.WriteStartElement(ResolveName(value));
			this.WritePrimitive(value);
			this.WriteEndElement();
		}
		
		private void WriteAttribute(PropertyDescriptor prop, object value)
		{
			// Throws unless the value converts to a string; the attribute takes the property's
			// name and no namespace.
			var s = this.ConvertToString(value, prop);
			this.writer.WriteAttributeString(prop.Name, s);
		}
		
		static bool IsPropertySerializable(PropertyDescriptor property)
		{
			return !IsHidden(property) && !IsObsolete(property) && !IsDesignTimeOnly(property);
		}

        static bool IsHidden(PropertyDescriptor property)
        {
            return property.Attributes.Contains(DesignerSerializationVisibilityAttribute.Hidden);
        }

		static bool IsObsolete(PropertyDescriptor property)
		{
            // Any ObsoleteAttribute excludes the property, whether or not it marks use as an
            // error.
            return property.Attributes[typeof(ObsoleteAttribute)] != null;
		}

		static bool IsDesignTimeOnly(PropertyDescriptor property)
		{
			DesignOnlyAttribute designOnlyAttr = (DesignOnlyAttribute)property.Attributes[typeof(DesignOnlyAttribute)];
			return (designOnlyAttr != null && designOnlyAttr.IsDesignOnly);
		}

		private string ConvertToString(object value, PropertyDescriptor prop)
		{
            string s;
			if (this.TryConvertToString(value, prop, out s))
            {
                return s;
            }

            throw new Exception(string.Format("Object of type {0} cannot be converted to string", value.GetType()));
		}

        /// <summary>
        /// Order of precedence: null, then the property's type converter, then IConvertible, using
        /// the writer's culture. With no property, the type's own converter is used when IConvertible does not apply.
        /// </summary>
        private bool TryConvertToString(object value, PropertyDescriptor prop, out string s)
        {
            s = string.Empty;
            var culture = this.Culture;
            if (value == null)
            {
                s = this.Settings.NullString;
                return true;
            }

            // A converter found for the property wins even over IConvertible, and its result is
            // returned even when null.
            var converter = GetTypeConverter(prop);
			if (converter != null)
            {
                s = converter.ConvertToString(CreateTypeDescriptorContext(null, prop), culture, value);
                return true;
            }

			IConvertible conv = value as IConvertible;
			if (conv != null)
            {
                // Formats with the base Culture, so for example 1.5 is written as "1,5" under a
                // comma-decimal culture.
                s = conv.ToString(culture);
                return true;
            }

            // Only calls made without a property reach the type's own converter; a property value
            // with neither a converter nor IConvertible returns false, and PrepareValue then keeps
            // the object.
            if (prop == null)
            {
                var typeConverter = TypeDescriptor.GetConverter(value);
                if (typeConverter != null && typeConverter.CanConvertTo(typeof(string)))
                {
                    s = typeConverter.ConvertToString(null, culture, value);
                    return true;
                }
            }

            return false;
        }
	}
}
