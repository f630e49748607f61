using System.Collections.Generic;
using NetTopologySuite.Geometries;

namespace Alrinor.Spider.Commons.Kml.Util
{
	/// <summary>
	/// What a KML file holds for the region editor: its polygons.
	/// </summary>
	public sealed class KmlData
	{
		public IList<Polygon> Regions { get; } = new List<Polygon>();
	}
}
