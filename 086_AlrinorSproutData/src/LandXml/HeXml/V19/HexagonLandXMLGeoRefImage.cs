using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public class HexagonLandXMLGeoRefImage
	{
		private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;

		private double xSizeField;

		private double yRotField;

		private double xRotField;

		private double ySizeField;

		private double xCoordField;

		private double yCoordField;

		[XmlElement(Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order=0)]
		public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef
		{
			get
			{
				return this.docFileRefField;
			}
			set
			{
				this.docFileRefField = value;
			}
		}

		[XmlAttribute]
		public double xSize
		{
			get
			{
				return this.xSizeField;
			}
			set
			{
				this.xSizeField = value;
			}
		}

		[XmlAttribute]
		public double yRot
		{
			get
			{
				return this.yRotField;
			}
			set
			{
				this.yRotField = value;
			}
		}

		[XmlAttribute]
		public double xRot
		{
			get
			{
				return this.xRotField;
			}
			set
			{
				this.xRotField = value;
			}
		}

		[XmlAttribute]
		public double ySize
		{
			get
			{
				return this.ySizeField;
			}
			set
			{
				this.ySizeField = value;
			}
		}

		[XmlAttribute]
		public double xCoord
		{
			get
			{
				return this.xCoordField;
			}
			set
			{
				this.xCoordField = value;
			}
		}

		[XmlAttribute]
		public double yCoord
		{
			get
			{
				return this.yCoordField;
			}
			set
			{
				this.yCoordField = value;
			}
		}
	}
}
