// Stands in for the extended-data and balloon elements of SharpKml.Dom (Schema, SimpleField,
// ExtendedData, Data, SchemaData, SimpleData, BalloonStyle), each writing itself as KML 2.2 XML.
using System;
using System.Collections.Generic;
using System.Xml;
using SharpKml.Base;

namespace SharpKml.Dom
{
	public sealed class SimpleField : Element
	{
		public string Name { get; set; }
		public string FieldType { get; set; }
		public string DisplayName { get; set; }

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("SimpleField", Serializer.KmlNamespace);
			if (FieldType != null) writer.WriteAttributeString("type", FieldType);
			if (Name != null) writer.WriteAttributeString("name", Name);
			WriteValue(writer, "displayName", DisplayName);
			writer.WriteEndElement();
		}
	}

	public sealed class Schema : KmlObject
	{
		private readonly List<SimpleField> _fields = new List<SimpleField>();

		public string Name { get; set; }

		public void AddField(SimpleField field) => _fields.Add(field ?? throw new ArgumentNullException(nameof(field)));

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Schema");
			if (Name != null) writer.WriteAttributeString("name", Name);
			foreach (var field in _fields) field.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Data : KmlObject
	{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public string Value { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Data");
			if (Name != null) writer.WriteAttributeString("name", Name);
			WriteValue(writer, "displayName", DisplayName);
			WriteValue(writer, "value", Value ?? "");
			writer.WriteEndElement();
		}
	}

	public sealed class SimpleData : Element
	{
		public string Name { get; set; }
		public string Text { get; set; }

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("SimpleData", Serializer.KmlNamespace);
			if (Name != null) writer.WriteAttributeString("name", Name);
			writer.WriteString(Text ?? "");
			writer.WriteEndElement();
		}
	}

	public sealed class SchemaData : KmlObject
	{
		private readonly List<SimpleData> _data = new List<SimpleData>();

		public Uri SchemaUrl { get; set; }

		/// <summary>
		/// This stub checks only for null. A SimpleData already added elsewhere is accepted again,
		/// whereas SharpKml rejects a child that already has a parent.
		/// </summary>
		public void AddData(SimpleData data) => _data.Add(data ?? throw new ArgumentNullException(nameof(data)));

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "SchemaData");
			// Like the styleUrl writers in Dom.cs, this stub puts "#" in front of a relative
			// schema URL, so "#name" becomes "##name". SharpKml writes the original string
			// unchanged.
			if (SchemaUrl != null) writer.WriteAttributeString("schemaUrl", SchemaUrl.IsAbsoluteUri ? SchemaUrl.ToString() : "#" + SchemaUrl.OriginalString);
			foreach (var data in _data) data.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class ExtendedData : Element
	{
		private readonly List<Data> _data = new List<Data>();
		private readonly List<SchemaData> _schemaData = new List<SchemaData>();

		public IEnumerable<Data> Data => _data;

		public void AddData(Data data) => _data.Add(data ?? throw new ArgumentNullException(nameof(data)));

		public void AddSchemaData(SchemaData data) => _schemaData.Add(data ?? throw new ArgumentNullException(nameof(data)));

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("ExtendedData", Serializer.KmlNamespace);
			foreach (var data in _data) data.Write(writer);
			foreach (var data in _schemaData) data.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class BalloonStyle : KmlObject
	{
		public string Text { get; set; }
		public Color32? BackgroundColor { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "BalloonStyle");
			if (BackgroundColor.HasValue) WriteValue(writer, "bgColor", BackgroundColor.Value.ToString());
			if (Text != null)
			{
				writer.WriteStartElement("text", Serializer.KmlNamespace);
				writer.WriteCData(Text);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
