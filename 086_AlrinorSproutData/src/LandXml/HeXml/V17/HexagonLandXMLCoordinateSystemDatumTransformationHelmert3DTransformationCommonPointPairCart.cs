using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	[SerializableAttribute]
	[DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
	[XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	public class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart : TransformationCommonPointPairType
	{
		private double systemAXField;
		private double systemAYField;
		private double systemAZField;
		private double systemBXField;
		private double systemBYField;
		private double systemBZField;
		private double residualXField;
		private double residualYField;
		private double residualZField;
		[XmlAttribute]
		public double systemAX
		{
			get
			{
				return this.systemAXField;
			}
			set
			{
				this.systemAXField = value;
			}
		}

		[XmlAttribute]
		public double systemAY
		{
			get
			{
				return this.systemAYField;
			}
			set
			{
				this.systemAYField = value;
			}
		}

		[XmlAttribute]
		public double systemAZ
		{
			get
			{
				return this.systemAZField;
			}
			set
			{
				this.systemAZField = value;
			}
		}

		[XmlAttribute]
		public double systemBX
		{
			get
			{
				return this.systemBXField;
			}
			set
			{
				this.systemBXField = value;
			}
		}

		[XmlAttribute]
		public double systemBY
		{
			get
			{
				return this.systemBYField;
			}
			set
			{
				this.systemBYField = value;
			}
		}

		[XmlAttribute]
		public double systemBZ
		{
			get
			{
				return this.systemBZField;
			}
			set
			{
				this.systemBZField = value;
			}
		}

		[XmlAttribute]
		public double residualX
		{
			get
			{
				return this.residualXField;
			}
			set
			{
				this.residualXField = value;
			}
		}

		[XmlAttribute]
		public double residualY
		{
			get
			{
				return this.residualYField;
			}
			set
			{
				this.residualYField = value;
			}
		}

		[XmlAttribute]
		public double residualZ
		{
			get
			{
				return this.residualZField;
			}
			set
			{
				this.residualZField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double systemAHeight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double systemBHeight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public UseKind usageType { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double residualHeight { get; set; }
	}
}
