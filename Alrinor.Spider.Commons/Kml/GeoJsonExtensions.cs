using NetTopologySuite.IO;

namespace Alrinor.Spider.Commons.Kml.Extentions
{
	public static class GeoJsonExtensions
	{
		/// <summary>
		/// A GeoJSON geometry as well-known binary; null for an empty text.
		/// </summary>
		public static byte[] ToByteArrayFromGeoJson(this string geoJson)
		{
			if (string.IsNullOrWhiteSpace(geoJson)) return null;
			var geometry = new GeoJsonReader().Read<NetTopologySuite.Geometries.Geometry>(geoJson);
			return new WKBWriter().Write(geometry);
		}
	}
}
