namespace Telerik.Reporting.XmlSerialization
{
	using System.IO;
	using System.Xml;
	using Telerik.Reporting.Xml;

	/// <summary>
	/// Provides serialization and deserialization of report definitions.
	/// </summary>
	public class ReportXmlSerializer
	{
		private readonly XmlSerializer serializer;

		/// <summary>
		/// Initializes a new instance of the ReportXmlSerializer class.
		/// </summary>
		public ReportXmlSerializer()
		{
			this.serializer = new XmlSerializer(new SerializationSettings { TypeResolver = CreateTypeResolver() });
		}

		/// <summary>
		/// Resolvers are chained, V1 first, then Current, and Unknown last, so legacy types resolve
		/// ahead of current ones.
		/// </summary>
		private static ITypeResolver CreateTypeResolver()
		{
			return TypeResolvers.V1(
					TypeResolvers.Current(
						TypeResolvers.Unknown()));
		}

		/// <summary>
		/// Serializes the specified value and writes it to the specified <see cref="TextWriter" />.
		/// </summary>
		/// <param name="value">The object to serialize.</param>
		/// <param name="writer">The <see cref="TextWriter" /> used to write the serialized object to.</param>
		public void Serialize(TextWriter writer, object value)
		{
			// Every public Serialize overload writes with the same namespace, so the output always
			// uses the current schema. Reading accepts any namespace the resolvers know.
			this.serializer.Serialize(writer, value, "http://schemas.vendor.example/reporting/2012/2");
		}

		/// <summary>
		/// Serializes the specified value and writes it to the specified <see cref="Stream" />.
		/// </summary>
		/// <param name="value">The object to serialize.</param>
		/// <param name="stream">The <see cref="Stream" /> used to write the serialized object to.</param>
		public void Serialize(Stream stream, object value)
		{
			this.serializer.Serialize(stream, value, "http://schemas.vendor.example/reporting/2012/2");
		}

		/// <summary>
		/// Serializes the specified value and writes it to the file denoted by the specified path.
		/// </summary>
		/// <param name="fileName">The file to write the serialized object to.</param>
		/// <param name="value">The object to serialize.</param>
		public void Serialize(string fileName, object value)
		{
			this.serializer.Serialize(fileName, value, "http://schemas.vendor.example/reporting/2012/2");
		}

		/// <summary>
		/// Serializes the specified value using an instance of the <see cref="XmlWriter"/> class.
		/// </summary>
		/// <param name="writer">An <see cref="XmlWriter"/> used to write the object to an XML file.</param>
		/// <param name="value">The object to serialize.</param>
		public void Serialize(XmlWriter writer, object value)
		{
			this.serializer.Serialize(writer, value, "http://schemas.vendor.example/reporting/2012/2");
		}

		/// <summary>
		/// Deserializes the object from the specified text reader.
		/// </summary>
		/// <param name="reader">The <see cref="TextReader" /> from which to read the XML document.</param>
		/// <returns>The deserialized object.</returns>
		public object Deserialize(TextReader reader)
		{
			return this.serializer.Deserialize(reader);
		}

		/// <summary>
		/// Deserializes the object from the specified stream.
		/// </summary>
		/// <param name="stream">The <see cref="Stream" /> containing the XML document to deserialize.</param>
		/// <returns>The deserialized object.</returns>
		public object Deserialize(Stream stream)
		{
			return this.serializer.Deserialize(stream);
		}

		/// <overloads>
		/// Specifies the URL that references the XML document.
		/// </overloads>
		/// <summary>
		/// Deserializes the object from the specified <see cref="string">String</see> giving the URL that references the XML document.
		/// </summary>
		/// <param name="intputUri">A <see cref="string">String</see> giving the URL that references the XML document.</param>
		/// <returns>The deserialized object.</returns>
		public object Deserialize(string intputUri)
		{
			return this.serializer.Deserialize(intputUri);
		}

		/// <summary>
		/// Deserializes the object using an instance of the <see cref="XmlReader"/> class.
		/// </summary>
		/// <param name="reader">An instance of the <see cref="XmlReader"/> class that contains the object to be deserialized.</param>
		public object Deserialize(XmlReader reader)
		{
			return this.serializer.Deserialize(reader);
		}

		/// <summary>
		/// Lets internal callers write with another namespace.
		/// </summary>
		internal void Serialize(TextWriter writer, object value, string vNamespace)
		{
			this.serializer.Serialize(writer, value, vNamespace);
		}
	}
}
