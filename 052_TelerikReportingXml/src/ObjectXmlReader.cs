/*
 * Rebuilds an object graph from XML by walking an XmlReader forward, turning element names into
 * types. Each type is classified by TypeMapper as primitive, collection or content, and the
 * matching method creates the instance and fills it. Content objects get their properties from
 * attributes first and then from child elements, matched by local name through TypeDescriptor.
 * Collections get one item per child element, added through a reflected Add method. Deserialize
 * must run first because it sets the TypeResolver that every later type lookup and the final
 * surrogate step depend on. Each read method assumes the reader sits on the element it is asked to
 * read and advances past what it consumes.
 */
using System;
using System.Xml.Schema;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Reporting.Xml.Obsolete;

namespace Telerik.Reporting.Xml
{
    internal class ObjectXmlReader : ObjectXmlReaderWriterBase
    {
        #region Members and constructors

        /// <summary>
        /// Forward-only source shared by every read method; each one continues from wherever the
        /// previous one left the reader.
        /// </summary>
        private readonly XmlReader reader;

        public ObjectXmlReader(XmlReader xmlReader, SerializationSettings settings)
            : base(settings)
        {
            this.reader = xmlReader;
        }

        #endregion
        
        #region Deserialization methods

        /// <summary>
        /// Moves to the root element, skipping any declaration, and then reads the root by its
        /// qualified name. The resolver must be set before GetObjectValue runs, because ResolveType
        /// returns null without one.
        /// </summary>
        internal object Deserialize()
        {
            this.reader.MoveToContent();
            this.TypeResolver = this.GetTypeResolver();

            return GetObjectValue(reader.Name);
        }

        private ITypeResolver GetTypeResolver()
        {
            return GetTypeResolver(this.GetDefaultNamespace());
        }

        /// <summary>
        /// Returns the namespace URI bound to DefaultNamespacePrefix on the root element, or null
        /// if none is in scope; the settings use it to pick a resolver.
        /// </summary>
        private string GetDefaultNamespace()
        {
            return this.reader.LookupNamespace(DefaultNamespacePrefix);
        }

        /// <summary>
        /// Any failure from the constructor, including a type without a public parameterless
        /// constructor, surfaces as MissingMethodException carrying the type name and the original
        /// error as inner exception.
        /// </summary>
        private object CreateInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                throw new MissingMethodException(string.Format("Type: {0}", type), e);
            }
        }

        /// <summary>
        /// Dispatches on TypeMapper's classification. Collections and content types are constructed
        /// empty and then filled from the current element, while primitives are parsed from its
        /// text. Every result passes through the resolver's surrogate, so callers may receive a
        /// different object than the one built here.
        /// </summary>
        private object ReadObject(Type type)
        {
            TypeMapping mapping = TypeMapper.GetTypeMapping(type);
            object result = null;

            switch (mapping)
            {
                case TypeMapping.Collection:
                    result = CreateInstance(type);
                    ReadCollection(result);
                    break;
                case TypeMapping.Primitive:
                    result = this.ReadPrimitive(type);
                    break;
                case TypeMapping.Content:
                    result = CreateInstance(type);
                    this.ReadProperties(result);
                    break;
                default:
                    throw new InvalidEnumArgumentException("Unhandled type mapping: " + mapping);
            }

            return GetDeserializedObject(result);
        }

        /// <summary>
        /// Returns null both when no resolver is set and when the resolver does not know the name,
        /// which lets GetObjectValue fall back to Type.GetType.
        /// </summary>
        private Type ResolveType(string ns, string name)
        {
            Type type;

            if (TypeResolver != null && TypeResolver.ResolveType(ns, name, out type))
            {
                return type;
            }

            return null;
        }

        /// <summary>
        /// Reads a value for a property that has no usable converter. IConvertible types are parsed
        /// as primitives, and object-typed properties keep the raw text when the reader is on a
        /// text node. Anything else treats the text as an element name to resolve and read.
        /// </summary>
        private object ReadValue(Type type, string text)
        {
            if (typeof(IConvertible).IsAssignableFrom(type))
            {
                return ReadPrimitive(type);
            }
            else if (typeof(object) == type && this.reader.NodeType == XmlNodeType.Text)
            {
                return text;
            }
            else
            {
                return GetObjectValue(text);
            }
        }

        /// <summary>
        /// All string conversions use the invariant culture from the base class, so numbers and
        /// dates parse the same on every machine.
        /// </summary>
        private object ConvertFromString(TypeConverter converter, ITypeDescriptorContext context, string text)
        {
            return converter.ConvertFromString(context, this.Culture, text);
        }

        /// <summary>
        /// Reads a property from the current attribute or node. The settings' null text clears the
        /// property; otherwise an enum converter or the property's own converter parses the text,
        /// and failing that Type.GetType or Convert.ChangeType does. For example, Width="10" on an
        /// int property goes through its Int32Converter and sets 10.
        /// </summary>
        private void ReadValue(object obj, PropertyDescriptor prop)
        {
            object value = null;
            string nodeValue = GetNodeValue();

            if (nodeValue == Settings.NullString)
            {
                value = null;
            }
            else
            {
                TypeConverter converter = GetTypeConverter(prop);

                if (converter != null)
                {
                    value = ConvertFromString(converter, CreateTypeDescriptorContext(obj, prop), nodeValue);
                }
                else
                {
                    try
                    {
                        if (prop.PropertyType == typeof(Type))
                        {
                            value = Type.GetType(nodeValue);
                        }
                        else
                        {
                            value = System.Convert.ChangeType(nodeValue, prop.PropertyType, this.Culture);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Conversion errors are rethrown with the property type in the message and
                        // the original error as inner exception.
                        throw new XmlSerializerExcepion(string.Format("The xml serializer cannot resolve type with name: {0}", prop.PropertyType), ex);
                    }
                }
            }

            prop.SetValue(obj, value);
        }

        /// <summary>
        /// Walks every attribute of the current element and matches each one to a property by local
        /// name, so x:Name maps to Name. MoveToElement at the end puts the reader back on the
        /// element, which ReadProperties needs before it checks IsEmptyElement.
        /// </summary>
        private void ReadAttributes(object obj, PropertyDescriptorCollection props)
        {
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    string propName = GetPropertyName(reader.Name);
                    string elementName = ResolveElementName(propName);
                    PropertyDescriptor prop = props[elementName];

                    if (prop != null)
                    {
                        ReadValue(obj, prop);
                    }
                    else
                    {
                        string ns = reader.LookupNamespace(elementName);

                        if (ns == null)
                        {
                            string.Format("Attribute {0} not found as a property of the object", reader.Name);
                        }
                    }
                } while (reader.MoveToNextAttribute());
            }

            this.reader.MoveToElement();
        }

        /// <summary>
        /// Fills an already created object from the current element, reading attributes first and
        /// then each child element. Objects implementing IXmlElementReader see every node first,
        /// and this loop handles only the nodes they decline. Read-only properties cannot be
        /// assigned, so their existing value is filled in place: collections get items added,
        /// Content-marked values are read recursively, and anything else is skipped. Read advances
        /// one node only, so the children of an element with no matching property are then examined
        /// by this same loop.
        /// </summary>
        private void ReadProperties(object obj)
        {
            this.reader.MoveToContent();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(obj);
            this.ReadAttributes(obj, props);

            if (!reader.IsEmptyElement)
            {
                this.reader.ReadStartElement();

                // The None check ends the loop at the end of input.
                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                {
                    var readerAwareObject = obj as Telerik.Reporting.Xml.Obsolete.IXmlElementReader;
                    if (readerAwareObject == null || !readerAwareObject.ReadElement(this.reader))
                    {
                        switch (this.reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                {
                                    string propName = GetPropertyName(reader.Name);
                                    PropertyDescriptor prop = props[propName];

                                    if (prop != null)
                                    {
                                        Type propType = prop.PropertyType;

                                        if (prop.IsReadOnly)
                                        {
                                            object propValue = prop.GetValue(obj);

                                            if (propValue != null && TypeHelper.IsCollection(propValue.GetType()))
                                            {
                                                ReadCollection(propValue);
                                            }
                                            else if (ShouldReadContent(prop))
                                            {
                                                ReadProperties(propValue);
                                            }
                                            else
                                            {
                                                this.reader.Skip();
                                            }
                                        }
                                        else
                                        {
                                            ReadProperty(obj, prop, propType);
                                        }
                                    }
                                    else
                                    {
                                        this.reader.Read();
                                    }

                                    break;
                                }
                            default:
                                this.reader.Read();
                                break;
                        }
                    }
                }

                this.reader.ReadEndElement();
            }
            else
            {
                // An empty element has no children; Skip moves past it.
                this.reader.Skip();
            }
        }

        /// <summary>
        /// Hands the freshly read value to the resolver when the resolver also implements
        /// ISerializationSurrogate, letting it replace the object; without one the value is
        /// returned unchanged.
        /// </summary>
        private object GetDeserializedObject(object value)
        {
            ISerializationSurrogate surrogate = this.GetSurrogate(value);

            if (surrogate != null)
            {
                return surrogate.GetDeserializedObject(value);
            }

            return value;
        }

        /// <summary>
        /// Reads a writable property from its child element. If the reader already sits on a text
        /// node, that string is assigned as is, and primitive types (enums, CLR primitives, string,
        /// Guid, DateTime) are parsed in place. Collections are created and filled. Other types
        /// take the element's text, or the name of the current node when there is no text, and
        /// convert it through the property's converter or ReadValue. For example,
        /// &lt;Location&gt;10, 20&lt;/Location&gt; on a property whose converter reads strings
        /// passes "10, 20" to ConvertFromString.
        /// </summary>
        private void ReadProperty(object obj, PropertyDescriptor prop, Type propType)
        {
            this.SkipWhiteSpace();

            if (this.reader.NodeType == XmlNodeType.Text)
            {
                prop.SetValue(obj, reader.ReadContentAsString());
                return;
            }
            else if (TypeHelper.IsPrimitiveType(propType))
            {
                prop.SetValue(obj, ReadPrimitive(propType));
                return;
            }

            object value;

            if (TypeHelper.IsCollection(propType))
            {
                value = Activator.CreateInstance(propType);
                ReadCollection(value);
            }
            else
            {
                // The element name is kept so that its end tag is consumed afterwards only when
                // the reader has actually reached it.
                string name = reader.Name;

                if (!this.reader.IsEmptyElement)
                {
                    this.reader.ReadStartElement();
                }

                string text;

                if ((this.reader.NodeType == XmlNodeType.Text) && this.reader.Value.Length > 0)
                {
                    text = this.reader.Value;
                }
                else
                {
                    // With no text, the current node's name is used, so a child element can name a
                    // type that ReadValue then reads as an object.
                    text = this.reader.Name;
                }

                if (text.Equals(Settings.NullString))
                {
                    value = null;
                }
                else if (IsValidConverter(prop.Converter))
                {
                    value = ConvertFromString(prop.Converter, CreateTypeDescriptorContext(obj, prop), text);
                }
                else
                {
                    value = ReadValue(propType, text);
                }

                if (this.reader.NodeType == XmlNodeType.Text)
                {
                    this.reader.Read();
                }

                if (reader.Name.Equals(name) && (this.reader.NodeType == XmlNodeType.EndElement))
                {
                    this.reader.ReadEndElement();
                }
            }

            // A value equal to the null text, such as a raw string returned by ReadValue, is
            // stored as null.
            if (value != null && value.Equals(Settings.NullString))
            {
                value = null;
            }

            
            prop.SetValue(obj, value);
        }

        /// <summary>
        /// True only for properties marked DesignerSerializationVisibility.Content, whose existing
        /// object is filled rather than replaced.
        /// </summary>
        private static bool ShouldReadContent(PropertyDescriptor prop)
        {
            return prop.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content);
        }


        /// <summary>
        /// Adds one item per child element, each read as a typed object by its element name.
        /// Children that read as null through the null text are stepped over. An empty element adds
        /// nothing and is consumed with one Read.
        /// </summary>
        private void ReadCollection(object collection)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.ReadStartElement();

            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                string name = this.reader.Name;
                object obj = GetObjectValue(this.reader.Name);

                if (obj != null)
                {
                    AddItem(collection, obj);
                }
                else
                {
                    this.reader.Read();
                }

                // Consumes an item's end tag if the item reader stopped on it, so the loop next
                // sees either the next item or the collection's own end tag.
                if (this.reader.Name.Equals(name) && this.reader.NodeType == XmlNodeType.EndElement)
                {
                    this.reader.ReadEndElement();
                }
            }

            this.reader.ReadEndElement();
        }
        
        /// <summary>
        /// Drops any prefix: "x:Name" gives "Name", and "Name" is returned unchanged.
        /// </summary>
        private static string ResolveElementName(string readerName)
        {
            string prefix, localName;
            ParseNsString(readerName, out prefix, out localName);
            
            return localName;
        }

        /// <summary>
        /// Splits only when there is exactly one colon; a name such as "a:b:c" is kept whole with
        /// an empty prefix.
        /// </summary>
        private static void ParseNsString(string nsString, out string prefix, out string localName)
        {
            prefix = string.Empty;
            localName = nsString;

            string[] parts = nsString.Split(':');
            if (parts.Length == 2)
            {
                prefix = parts[0];
                localName = parts[1];
            }
        }
        
        /// <summary>
        /// Resolves a qualified element name to a type and reads the current element as that type.
        /// The resolver is tried first with the prefix's namespace URI and the local name; then
        /// Type.GetType is tried on the full name, and its result is read as a primitive. For
        /// example, an element named System.Int32 that the resolver does not know is parsed as an
        /// int. When neither lookup finds a type, the null text yields null and any other name
        /// throws XmlSerializerExcepion.
        /// </summary>
        private object GetObjectValue(string name)
        {
            string prefix, localName;
            ParseNsString(name, out prefix, out localName);
            
            string ns = this.reader.LookupNamespace(prefix);
            Type type = this.ResolveType(ns, localName);
            
            if (type != null)
            {
                return this.ReadObject(type);
            }

            type = Type.GetType(name);

            if (type == null)
            {
                if (this.reader.Name == Settings.NullString || this.reader.Value == Settings.NullString)
                {
                    return null;
                }
                else
                {
                    throw new XmlSerializerExcepion("The xml serializer cannot resolve type with name: " + name);
                }
            }

            return this.ReadPrimitive(type);
        }

        /// <summary>
        /// Finds by reflection an Add overload that accepts the item's runtime type and invokes it
        /// on the collection.
        /// </summary>
        private static void AddItem(object col, object value)
        {
            Type t = col.GetType();
            const string addName = "Add";
            MethodInfo addMethod = t.GetMethod(addName, new Type[] { value.GetType() });
            addMethod.Invoke(col, new object[] { value });
        }
        #endregion

        #region aux methods
        private void SkipWhiteSpace()
        {
            while (this.reader.NodeType == XmlNodeType.Whitespace)
            {
                this.reader.Read();
            }
        }

        /// <summary>
        /// Attributes and text nodes return their content, elements return their text content and
        /// move past their end tag, and other nodes return their raw value.
        /// </summary>
        private string GetNodeValue()
        {
            switch (this.reader.NodeType)
            {
                case XmlNodeType.Attribute:
                case XmlNodeType.Text:
                    return this.reader.ReadContentAsString();
                case XmlNodeType.Element:
                    return this.reader.ReadElementContentAsString();
                default:
                    return this.reader.Value;
            }
        }

        /// <summary>
        /// Gets the node's text and converts it. Enums go through EnumConverter, IConvertible types
        /// through the string's IConvertible with invariant culture, and other types through a
        /// TypeDescriptor converter that handles strings both ways. For example, text "42" for int
        /// goes through ToType and gives 42. An empty element supplies its own local name as the
        /// text.
        /// </summary>
        private object ReadPrimitive(Type type)
        {
            string value = this.reader.IsEmptyElement ? this.reader.LocalName : this.GetNodeValue();

            if (type.IsEnum)
            {
                return this.ConvertFromString(new EnumConverter(type), null, value);
            }

            if (typeof(IConvertible).IsAssignableFrom(type))
            {
                return ((IConvertible)value).ToType(type, this.Culture);
            }

            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (IsValidConverter(converter))
            {
                return this.ConvertFromString(converter, null, value);
            }

            throw new XmlSerializerExcepion("Xml serializer cannot read primitive value: " + value);
        }

        /// <summary>
        /// Properties are matched by local name only, ignoring any prefix.
        /// </summary>
        protected override string GetPropertyName(string propName)
        {
            return ResolveElementName(propName);
        }
        #endregion
    }
}
