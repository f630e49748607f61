/*
 * Geometry helpers for KML regions: merge polygons into one covered area, and write a geometry as
 * indented GeoJSON with camel-case property names.
 */
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Alrinor.Spider.Commons.Kml.Extentions
{
	public static class KmlGeometryExtensions
	{
		/// <summary>
		/// The area inside the regions: their union, holes kept; null when there is no region.
		/// </summary>
		public static Geometry GetInnerAreaPolygon(this IEnumerable<Polygon> regions)
		{
			var polygons = regions.ToArray();
			if (polygons.Length == 0) return null;
			// The first polygon seeds the fold and each next one is unioned in; a single polygon
			// comes back unchanged.
			return polygons.Skip(1).Aggregate((Geometry)polygons[0], (area, p) => area.Union(p));
		}

		public static string ToGeoJson(this Geometry geometry)
		{
			// A null geometry gives an empty string rather than GeoJSON text.
			if (geometry == null) return string.Empty;
			var writer = new GeoJsonWriter
			{
				SerializerSettings = new JsonSerializerSettings
				{
					Formatting = Formatting.Indented,
					ContractResolver = new CamelCasePropertyNamesContractResolver()
				}
			};
			return writer.Write(geometry);
		}
	}
}
