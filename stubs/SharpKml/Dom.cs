// Stands in for SharpKml.Dom of the SharpKml library: the KML elements that the site map
// export builds, each writing itself as KML 2.2 XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using SharpKml.Base;

namespace SharpKml.Dom
{
	public abstract class Element
	{
		internal abstract void Write(XmlWriter writer);

		internal static void WriteValue(XmlWriter writer, string name, object value)
		{
			if (value == null) return;
			string text = value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
			if (value is bool b) text = b ? "1" : "0";
			writer.WriteElementString(name, Serializer.KmlNamespace, text);
		}

		internal static void WriteColor(XmlWriter writer, Color32? color, ColorMode? mode)
		{
			if (color.HasValue) WriteValue(writer, "color", color.Value.ToString());
			if (mode.HasValue) WriteValue(writer, "colorMode", mode == Dom.ColorMode.Random ? "random" : "normal");
		}

		internal static string UnitName(Unit unit) => unit switch
		{
			Unit.Pixel => "pixels",
			Unit.InsetPixel => "insetPixels",
			_ => "fraction"
		};
	}

	public abstract class KmlObject : Element
	{
		public string Id { get; set; }

		internal void WriteStart(XmlWriter writer, string name)
		{
			writer.WriteStartElement(name, Serializer.KmlNamespace);
			if (Id != null) writer.WriteAttributeString("id", Id);
		}
	}

	public sealed class Kml : Element
	{
		public Feature Feature { get; set; }

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("kml", Serializer.KmlNamespace);
			writer.WriteAttributeString("xmlns", "gx", null, Serializer.GxNamespace);
			Feature?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Description : Element
	{
		public string Text { get; set; }

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("description", Serializer.KmlNamespace);
			if (Text != null) writer.WriteCData(Text);
			writer.WriteEndElement();
		}
	}

	public sealed class Snippet : Element
	{
		public string Text { get; set; }
		public int MaximumLines { get; set; } = 2;

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("Snippet", Serializer.KmlNamespace);
			writer.WriteAttributeString("maxLines", MaximumLines.ToString(CultureInfo.InvariantCulture));
			writer.WriteString(Text ?? "");
			writer.WriteEndElement();
		}
	}

	public abstract class Feature : KmlObject
	{
		public string Name { get; set; }
		public Description Description { get; set; }
		public Snippet Snippet { get; set; }
		public Uri StyleUrl { get; set; }
		public ExtendedData ExtendedData { get; set; }
		public bool? Open { get; set; }
		public LookAt Viewpoint { get; set; }

		internal void WriteFeatureStart(XmlWriter writer, string name)
		{
			WriteStart(writer, name);
			WriteValue(writer, "name", Name);
			WriteValue(writer, "open", Open);
			Snippet?.Write(writer);
			Description?.Write(writer);
			Viewpoint?.Write(writer);
			// This stub puts "#" in front of a relative URL, so new Uri("#id", UriKind.Relative)
			// is written as "##id". SharpKml writes the URI's original string as given.
			if (StyleUrl != null) WriteValue(writer, "styleUrl", StyleUrl.IsAbsoluteUri ? StyleUrl.ToString() : "#" + StyleUrl.OriginalString);
			ExtendedData?.Write(writer);
		}
	}

	public abstract class Container : Feature
	{
		private readonly List<Feature> _features = new List<Feature>();
		private readonly List<StyleSelector> _styles = new List<StyleSelector>();

		public IEnumerable<Feature> Features => _features;

		/// <summary>
		/// Like the library, this throws on null. Unlike SharpKml, which throws when the feature
		/// already belongs to another parent, this stub accepts the same feature in several
		/// containers and writes it once per container.
		/// </summary>
		public void AddFeature(Feature feature) => _features.Add(feature ?? throw new ArgumentNullException(nameof(feature)));

		public void AddStyle(StyleSelector style) => _styles.Add(style ?? throw new ArgumentNullException(nameof(style)));

		internal void WriteChildren(XmlWriter writer)
		{
			foreach (var style in _styles) style.Write(writer);
			foreach (var feature in _features) feature.Write(writer);
		}
	}

	public sealed class Document : Container
	{
		private readonly List<Schema> _schemas = new List<Schema>();

		public bool? GXBalloonVisibility { get; set; }

		public void AddSchema(Schema schema) => _schemas.Add(schema ?? throw new ArgumentNullException(nameof(schema)));

		internal override void Write(XmlWriter writer)
		{
			WriteFeatureStart(writer, "Document");
			if (GXBalloonVisibility.HasValue)
				writer.WriteElementString("balloonVisibility", Serializer.GxNamespace, GXBalloonVisibility.Value ? "1" : "0");
			foreach (var schema in _schemas) schema.Write(writer);
			WriteChildren(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Folder : Container
	{
		internal override void Write(XmlWriter writer)
		{
			WriteFeatureStart(writer, "Folder");
			WriteChildren(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Placemark : Feature
	{
		private readonly List<StyleSelector> _styles = new List<StyleSelector>();

		public Geometry Geometry { get; set; }

		public void AddStyle(StyleSelector style) => _styles.Add(style ?? throw new ArgumentNullException(nameof(style)));

		internal override void Write(XmlWriter writer)
		{
			WriteFeatureStart(writer, "Placemark");
			foreach (var style in _styles) style.Write(writer);
			Geometry?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public abstract class Geometry : KmlObject
	{
	}

	public sealed class Point : Geometry
	{
		public Vector Coordinate { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Point");
			if (Coordinate != null) WriteValue(writer, "coordinates", Coordinate.ToKml());
			writer.WriteEndElement();
		}
	}

	public sealed class CoordinateCollection : Element, IEnumerable<Vector>
	{
		private readonly List<Vector> _points;

		public CoordinateCollection()
		{
			_points = new List<Vector>();
		}

		public CoordinateCollection(IEnumerable<Vector> points)
		{
			_points = points.ToList();
		}

		public int Count => _points.Count;

		public void Add(Vector point) => _points.Add(point);

		public IEnumerator<Vector> GetEnumerator() => _points.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

		internal override void Write(XmlWriter writer)
		{
			WriteValue(writer, "coordinates", string.Join(" ", _points.Select(p => p.ToKml())));
		}
	}

	public sealed class LinearRing : Geometry
	{
		public CoordinateCollection Coordinates { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "LinearRing");
			Coordinates?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class OuterBoundary : Element
	{
		public LinearRing LinearRing { get; set; }

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("outerBoundaryIs", Serializer.KmlNamespace);
			LinearRing?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Polygon : Geometry
	{
		public bool? Tessellate { get; set; }
		public OuterBoundary OuterBoundary { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Polygon");
			WriteValue(writer, "tessellate", Tessellate);
			OuterBoundary?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public abstract class StyleSelector : KmlObject
	{
	}

	public enum StyleState
	{
		Normal,
		Highlight
	}

	public enum Unit
	{
		Fraction,
		Pixel,
		InsetPixel
	}

	public sealed class Pair : KmlObject
	{
		public StyleState? State { get; set; }
		public Uri StyleUrl { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Pair");
			if (State.HasValue) WriteValue(writer, "key", State.Value == StyleState.Highlight ? "highlight" : "normal");
			// As in WriteFeatureStart, this stub puts "#" in front of a relative style URL, which
			// SharpKml does not do.
			if (StyleUrl != null) WriteValue(writer, "styleUrl", StyleUrl.IsAbsoluteUri ? StyleUrl.ToString() : "#" + StyleUrl.OriginalString);
			writer.WriteEndElement();
		}
	}

	public sealed class StyleMapCollection : StyleSelector, IEnumerable<Pair>
	{
		private readonly List<Pair> _pairs = new List<Pair>();

		public void Add(Pair pair) => _pairs.Add(pair);

		public IEnumerator<Pair> GetEnumerator() => _pairs.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "StyleMap");
			foreach (var pair in _pairs) pair.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Hotspot : Element
	{
		public double X { get; set; }
		public double Y { get; set; }
		public Unit XUnits { get; set; }
		public Unit YUnits { get; set; }

		internal override void Write(XmlWriter writer)
		{
			writer.WriteStartElement("hotSpot", Serializer.KmlNamespace);
			writer.WriteAttributeString("x", X.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("y", Y.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("xunits", UnitName(XUnits));
			writer.WriteAttributeString("yunits", UnitName(YUnits));
			writer.WriteEndElement();
		}
	}

	public sealed class IconStyle : KmlObject
	{
		public sealed class IconLink : Element
		{
			public IconLink(Uri href)
			{
				Href = href;
			}

			public Uri Href { get; }

			internal override void Write(XmlWriter writer)
			{
				writer.WriteStartElement("Icon", Serializer.KmlNamespace);
				WriteValue(writer, "href", Href?.ToString());
				writer.WriteEndElement();
			}
		}

		public double? Scale { get; set; }
		public IconLink Icon { get; set; }
		public Hotspot Hotspot { get; set; }
		public Color32? Color { get; set; }
		public ColorMode? ColorMode { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "IconStyle");
			WriteColor(writer, Color, ColorMode);
			WriteValue(writer, "scale", Scale);
			Icon?.Write(writer);
			Hotspot?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class LabelStyle : KmlObject
	{
		public double? Scale { get; set; }
		public Color32? Color { get; set; }
		public ColorMode? ColorMode { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "LabelStyle");
			WriteColor(writer, Color, ColorMode);
			WriteValue(writer, "scale", Scale);
			writer.WriteEndElement();
		}
	}

	public sealed class PolygonStyle : KmlObject
	{
		public Color32? Color { get; set; }
		public ColorMode? ColorMode { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "PolyStyle");
			WriteColor(writer, Color, ColorMode);
			writer.WriteEndElement();
		}
	}

	public sealed class Style : StyleSelector
	{
		public IconStyle Icon { get; set; }
		public LabelStyle Label { get; set; }
		public PolygonStyle Polygon { get; set; }
		public BalloonStyle Balloon { get; set; }
		public LineStyle Line { get; set; }
		public ListStyle List { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Style");
			Icon?.Write(writer);
			Label?.Write(writer);
			Line?.Write(writer);
			Polygon?.Write(writer);
			Balloon?.Write(writer);
			List?.Write(writer);
			writer.WriteEndElement();
		}
	}
}
