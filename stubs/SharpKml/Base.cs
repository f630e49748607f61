// Stands in for SharpKml.Base of the SharpKml library: coordinates, colours and the serializer
// that writes a KML element tree as XML text.
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using SharpKml.Dom;

namespace SharpKml.Base
{
	public sealed class Vector
	{
		public Vector()
		{
		}

		public Vector(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public Vector(double latitude, double longitude, double altitude)
			: this(latitude, longitude)
		{
			Altitude = altitude;
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double? Altitude { get; set; }

		internal string ToKml()
		{
			var text = Longitude.ToString(CultureInfo.InvariantCulture) + "," + Latitude.ToString(CultureInfo.InvariantCulture);
			return Altitude.HasValue ? text + "," + Altitude.Value.ToString(CultureInfo.InvariantCulture) : text;
		}
	}

	/// <summary>
	/// KML writes colours as aabbggrr hex.
	/// </summary>
	public struct Color32
	{
		public Color32(byte alpha, byte blue, byte green, byte red)
		{
			Alpha = alpha;
			Blue = blue;
			Green = green;
			Red = red;
		}

		public byte Alpha { get; }
		public byte Blue { get; }
		public byte Green { get; }
		public byte Red { get; }

		public override string ToString() => $"{Alpha:x2}{Blue:x2}{Green:x2}{Red:x2}";
	}

	public sealed class Serializer
	{
		public const string KmlNamespace = "http://www.opengis.net/kml/2.2";
		public const string GxNamespace = "http://www.google.com/kml/ext/2.2";

		public string Xml { get; private set; }

		public void Serialize(Element root)
		{
			var text = new Utf8StringWriter();
			var settings = new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8 };
			using (var writer = XmlWriter.Create(text, settings))
			{
				writer.WriteStartDocument();
				root.Write(writer);
				writer.WriteEndDocument();
			}
			Xml = text.ToString();
		}

		private sealed class Utf8StringWriter : StringWriter
		{
			public override Encoding Encoding => Encoding.UTF8;
		}
	}
}
