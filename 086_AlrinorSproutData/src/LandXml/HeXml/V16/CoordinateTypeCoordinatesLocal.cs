using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[DesignerCategory("code")]
	public class CoordinateTypeCoordinatesLocal
	{
		private CartesianCoordinateType cartesianField;

		private GeodeticCoordinateType geodeticField;

		private GridCoordinateType gridField;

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
	}
}
