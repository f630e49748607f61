/*
 * Turns objects into XML and back over streams, files, text writers and readers. Every overload
 * funnels into the XmlWriter or XmlReader variant, which hands the work to an ObjectXmlWriter or
 * ObjectXmlReader. Those are created through virtual factory methods that subclasses can override.
 * Shared static settings give indented UTF-8 output and input that ignores comments, processing
 * instructions and whitespace.
 */
using System.IO;
using System.Xml;

namespace Telerik.Reporting.Xml
{
    internal class XmlSerializer
    {
        /// <summary>
        /// Default settings for the parameterless constructor: with no type resolver, element names
        /// are resolved only through Type.GetType.
        /// </summary>
        private static readonly SerializationSettings serializationSettings = new SerializationSettings
        {
            TypeResolver = null
        };

        private static readonly XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
        {
            Indent = true,
            Encoding = System.Text.Encoding.UTF8
        };

        /// <summary>
        /// The reader's loops treat each node as a property or an item, so ignoring whitespace
        /// keeps formatting nodes from being visited. CheckCharacters off lets characters that are
        /// invalid in XML through without an error.
        /// </summary>
        private static readonly XmlReaderSettings xmlReaderSettings = new XmlReaderSettings
        {
            CheckCharacters = false,
            IgnoreComments = true,
            IgnoreProcessingInstructions = true,
            IgnoreWhitespace = true
        };
        protected readonly SerializationSettings settings;

        public XmlSerializer()
            : this(XmlSerializer.serializationSettings)
        {
        }

        public XmlSerializer(SerializationSettings settings)
        {
            this.settings = settings;
        }

        public void Serialize(Stream stream, object value, string defaultNamespace)
        {
            // Disposing the writer here flushes the output into the stream.
            using (XmlWriter writer = XmlWriter.Create(stream, XmlSerializer.xmlWriterSettings))
            {
                this.Serialize(writer, value, defaultNamespace);
            }
        }

        public void Serialize(string fileName, object value, string defaultNamespace)
        {
            using (XmlWriter writer = XmlWriter.Create(fileName, XmlSerializer.xmlWriterSettings))
            {
                this.Serialize(writer, value, defaultNamespace);
            }
        }

        public void Serialize(TextWriter writer, object value, string defaultNamespace)
        {
            using (XmlWriter xmlWriter = XmlWriter.Create(writer, XmlSerializer.xmlWriterSettings))
            {
                this.Serialize(xmlWriter, value, defaultNamespace);
            }
        }

        public void Serialize(XmlWriter writer, object value, string defaultNamespace)
        {
            this.CreateObjectXmlWriter(writer).Serialize(value, defaultNamespace);
        }

        public object Deserialize(Stream stream)
        {
            return this.Deserialize(XmlReader.Create(stream, XmlSerializer.xmlReaderSettings));
        }

        public object Deserialize(string fileName)
        {
            // The reader is disposed when the read ends, which closes the file.
            using (XmlReader reader = XmlReader.Create(fileName, XmlSerializer.xmlReaderSettings))
            {
                return this.Deserialize(reader);
            }
        }

        public object Deserialize(TextReader reader)
        {
            return this.Deserialize(XmlReader.Create(reader, XmlSerializer.xmlReaderSettings));
        }

        public object Deserialize(XmlReader reader)
        {
            return this.CreateObjectXmlReader(reader).Deserialize();
        }
        
        /// <summary>
        /// Override to supply a customized reader; the settings pass through unchanged.
        /// </summary>
        protected virtual ObjectXmlReader CreateObjectXmlReader(XmlReader reader)
        {
            return new ObjectXmlReader(reader, this.settings);
        }

        protected virtual ObjectXmlWriter CreateObjectXmlWriter(XmlWriter writer)
        {
            return new ObjectXmlWriter(writer, this.settings);
        }
    }
}
