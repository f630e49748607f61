/*
 * Parses KML with LINQ to XML, matching elements by local name only. Every Polygon at any depth is
 * read: its first readable outer boundary becomes the shell and each readable inner boundary
 * becomes a hole. RingOf turns one boundary's coordinates text into a closed ring or null, and
 * Ring picks the first non-null result.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NetTopologySuite.Geometries;

namespace Alrinor.Spider.Commons.Kml.Util
{
	/// <summary>
	/// Reads the polygons of a KML document (any KML namespace), with their holes; coordinates
	/// are "longitude,latitude[,altitude]" tuples.
	/// </summary>
	public sealed class KmlReader
	{
		/// <summary>
		/// Geometries made here carry SRID 4326, the WGS 84 code.
		/// </summary>
		private readonly GeometryFactory _factory = new GeometryFactory(new PrecisionModel(), 4326);

		public KmlData ParseFromKmlStream(Stream stream)
		{
			var document = XDocument.Load(stream);
			var data = new KmlData();
			foreach (var polygon in document.Descendants().Where(e => e.Name.LocalName == "Polygon"))
			{
				var shell = Ring(polygon, "outerBoundaryIs");
				// A polygon with no readable outer boundary is dropped.
				if (shell == null) continue;
				var holes = polygon.Elements().Where(e => e.Name.LocalName == "innerBoundaryIs")
					.Select(RingOf).Where(r => r != null).ToArray();
				data.Regions.Add(_factory.CreatePolygon(shell, holes));
			}
			return data;
		}

		private LinearRing Ring(XElement polygon, string boundary) =>
			polygon.Elements().Where(e => e.Name.LocalName == boundary).Select(RingOf).FirstOrDefault(r => r != null);

		private LinearRing RingOf(XElement boundary)
		{
			var text = boundary.Descendants().FirstOrDefault(e => e.Name.LocalName == "coordinates")?.Value;
			if (string.IsNullOrWhiteSpace(text)) return null;
			// Tuples are split on any whitespace and only their first two fields are used, so
			// longitude becomes X, latitude becomes Y, and altitude is dropped.
			var points = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
				.Select(t => t.Split(','))
				.Select(p => new Coordinate(double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture)))
				.ToList();
			// KML rings repeat the first point at the end; close one that does not.
			if (!points[0].Equals2D(points[points.Count - 1])) points.Add(points[0].Copy());
			// Fewer than four points after closing cannot form a ring. For example, two distinct
			// points plus the closing copy make three, so null is returned and the boundary is
			// skipped.
			return points.Count < 4 ? null : _factory.CreateLinearRing(points.ToArray());
		}
	}
}
