using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[DesignerCategory("code")]
	public class CoordinateTypeCoordinatesLocal
	{
		private CartesianCoordinateType cartesianField;

		private GeodeticCoordinateType geodeticField;

		private GridCoordinateType gridField;

		/// <remarks />
		[XmlElement(Order = 0)]
		public CartesianCoordinateType Cartesian
		{
			get
			{
				return cartesianField;
			}
			set
			{
				cartesianField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 1)]
		public GeodeticCoordinateType Geodetic
		{
			get
			{
				return geodeticField;
			}
			set
			{
				geodeticField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 2)]
		public GridCoordinateType Grid
		{
			get
			{
				return gridField;
			}
			set
			{
				gridField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public GeodeticCoordinateType Geod { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public object Item { get; set; }
	}
}
