/*
 * Holds a hemisphere and a zone number as XML attributes; both are stored exactly as given, with
 * no range or consistency check.
 */
using System.Xml.Serialization;

using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	public sealed class UtmProjection
	{
		private Hemisphere hemisphere;

		private int zoneNumber;

		[XmlAttribute("Hemisphere")]
		public Hemisphere Hemisphere
		{
			get
			{
				return hemisphere;
			}
			set
			{
				hemisphere = value;
			}
		}

		[XmlAttribute("ZoneNumber")]
		public int ZoneNumber
		{
			get
			{
				return zoneNumber;
			}
			set
			{
				zoneNumber = value;
			}
		}
	}
}
