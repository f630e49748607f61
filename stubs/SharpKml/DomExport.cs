// Stands in for the SharpKml.Dom elements that the project KML export builds besides the site map
// ones (lines, models, links, overlays, list styles, camera view), each writing itself as KML 2.2 XML.
using System;
using System.Collections.Generic;
using System.Xml;
using SharpKml.Base;

namespace SharpKml.Dom
{
	public enum ColorMode { Normal, Random }

	public enum AltitudeMode { ClampToGround, RelativeToGround, Absolute }

	public enum RefreshMode { OnChange, OnInterval, OnExpire }

	public sealed class LineStyle : KmlObject
	{
		public Color32? Color { get; set; }
		public ColorMode? ColorMode { get; set; }
		public double? Width { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "LineStyle");
			if (Color.HasValue) WriteValue(writer, "color", Color.Value.ToString());
			if (ColorMode.HasValue) WriteValue(writer, "colorMode", ColorMode == Dom.ColorMode.Random ? "random" : "normal");
			WriteValue(writer, "width", Width);
			writer.WriteEndElement();
		}
	}

	public sealed class ItemIcon : KmlObject
	{
		public Uri Href { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "ItemIcon");
			WriteValue(writer, "href", Href?.OriginalString);
			writer.WriteEndElement();
		}
	}

	public sealed class ListStyle : KmlObject
	{
		private readonly List<ItemIcon> _icons = new List<ItemIcon>();

		/// <summary>
		/// This stub checks only for null, so one ItemIcon can be shared by several list styles.
		/// SharpKml rejects a child that already has a parent.
		/// </summary>
		public void AddItemIcon(ItemIcon icon) => _icons.Add(icon ?? throw new ArgumentNullException(nameof(icon)));

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "ListStyle");
			foreach (var icon in _icons) icon.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class LineString : Geometry
	{
		public CoordinateCollection Coordinates { get; set; }
		public AltitudeMode? AltitudeMode { get; set; }
		public bool? Extrude { get; set; }
		public bool? Tessellate { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "LineString");
			WriteValue(writer, "extrude", Extrude);
			WriteValue(writer, "tessellate", Tessellate);
			if (AltitudeMode.HasValue) WriteValue(writer, "altitudeMode", ModeName(AltitudeMode.Value));
			Coordinates?.Write(writer);
			writer.WriteEndElement();
		}

		internal static string ModeName(AltitudeMode mode) => mode switch
		{
			Dom.AltitudeMode.RelativeToGround => "relativeToGround",
			Dom.AltitudeMode.Absolute => "absolute",
			_ => "clampToGround"
		};
	}

	public sealed class MultipleGeometry : Geometry
	{
		private readonly List<Geometry> _geometries = new List<Geometry>();

		/// <summary>
		/// This stub checks only for null. The same geometry can go into several MultiGeometry
		/// elements and is written once for each, whereas SharpKml rejects a child that already has
		/// a parent.
		/// </summary>
		public void AddGeometry(Geometry geometry) => _geometries.Add(geometry ?? throw new ArgumentNullException(nameof(geometry)));

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "MultiGeometry");
			foreach (var geometry in _geometries) geometry.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Link : KmlObject
	{
		public Uri Href { get; set; }
		public RefreshMode? RefreshMode { get; set; }
		public double? RefreshInterval { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Link");
			WriteValue(writer, "href", Href?.OriginalString);
			if (RefreshMode.HasValue) WriteValue(writer, "refreshMode", RefreshMode == Dom.RefreshMode.OnInterval ? "onInterval" : RefreshMode == Dom.RefreshMode.OnExpire ? "onExpire" : "onChange");
			WriteValue(writer, "refreshInterval", RefreshInterval);
			writer.WriteEndElement();
		}
	}

	public sealed class NetworkLink : Feature
	{
		public bool? FlyToView { get; set; }
		public Link Link { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteFeatureStart(writer, "NetworkLink");
			WriteValue(writer, "flyToView", FlyToView);
			Link?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Location : KmlObject
	{
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public double? Altitude { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Location");
			WriteValue(writer, "longitude", Longitude);
			WriteValue(writer, "latitude", Latitude);
			WriteValue(writer, "altitude", Altitude);
			writer.WriteEndElement();
		}
	}

	public sealed class Orientation : KmlObject
	{
		public double? Heading { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Orientation");
			WriteValue(writer, "heading", Heading);
			writer.WriteEndElement();
		}
	}

	public sealed class Model : Geometry
	{
		public AltitudeMode? AltitudeMode { get; set; }
		public Location Location { get; set; }
		public Orientation Orientation { get; set; }
		public Link Link { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Model");
			if (AltitudeMode.HasValue) WriteValue(writer, "altitudeMode", LineString.ModeName(AltitudeMode.Value));
			Location?.Write(writer);
			Orientation?.Write(writer);
			Link?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class Icon : KmlObject
	{
		public Uri Href { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "Icon");
			WriteValue(writer, "href", Href?.OriginalString);
			writer.WriteEndElement();
		}
	}

	public abstract class OverlayVectorBase : Element
	{
		public double X { get; set; }
		public double Y { get; set; }
		public Unit XUnits { get; set; }
		public Unit YUnits { get; set; }

		internal void WriteVector(XmlWriter writer, string name)
		{
			writer.WriteStartElement(name, Serializer.KmlNamespace);
			writer.WriteAttributeString("x", X.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteAttributeString("y", Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteAttributeString("xunits", UnitName(XUnits));
			writer.WriteAttributeString("yunits", UnitName(YUnits));
			writer.WriteEndElement();
		}
	}

	public sealed class SizeVector : OverlayVectorBase
	{
		internal override void Write(XmlWriter writer) => WriteVector(writer, "size");
	}

	public sealed class ScreenVector : OverlayVectorBase
	{
		internal override void Write(XmlWriter writer) => WriteVector(writer, "screenXY");
	}

	public sealed class OverlayVector : OverlayVectorBase
	{
		internal override void Write(XmlWriter writer) => WriteVector(writer, "overlayXY");
	}

	public sealed class RotationVector : OverlayVectorBase
	{
		internal override void Write(XmlWriter writer) => WriteVector(writer, "rotationXY");
	}

	public sealed class ScreenOverlay : Feature
	{
		public Icon Icon { get; set; }
		public OverlayVector Origin { get; set; }
		public ScreenVector Screen { get; set; }
		public RotationVector RotationOrigin { get; set; }
		public SizeVector Size { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteFeatureStart(writer, "ScreenOverlay");
			Icon?.Write(writer);
			Origin?.Write(writer);
			Screen?.Write(writer);
			RotationOrigin?.Write(writer);
			Size?.Write(writer);
			writer.WriteEndElement();
		}
	}

	public sealed class LookAt : KmlObject
	{
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public double? Altitude { get; set; }
		public double? Heading { get; set; }
		public double? Tilt { get; set; }
		public double? Range { get; set; }

		internal override void Write(XmlWriter writer)
		{
			WriteStart(writer, "LookAt");
			WriteValue(writer, "longitude", Longitude);
			WriteValue(writer, "latitude", Latitude);
			WriteValue(writer, "altitude", Altitude);
			WriteValue(writer, "heading", Heading);
			WriteValue(writer, "tilt", Tilt);
			WriteValue(writer, "range", Range);
			writer.WriteEndElement();
		}
	}
}
