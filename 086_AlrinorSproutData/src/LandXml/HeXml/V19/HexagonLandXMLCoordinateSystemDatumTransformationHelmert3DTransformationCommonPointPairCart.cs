using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
	public partial class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart : TransformationCommonPointPairType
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
				return systemAXField;
			}
			set
			{
				systemAXField = value;
			}
		}

		[XmlAttribute]
		public double systemAY
		{
			get
			{
				return systemAYField;
			}
			set
			{
				systemAYField = value;
			}
		}

		[XmlAttribute]
		public double systemAZ
		{
			get
			{
				return systemAZField;
			}
			set
			{
				systemAZField = value;
			}
		}

		[XmlAttribute]
		public double systemBX
		{
			get
			{
				return systemBXField;
			}
			set
			{
				systemBXField = value;
			}
		}

		[XmlAttribute]
		public double systemBY
		{
			get
			{
				return systemBYField;
			}
			set
			{
				systemBYField = value;
			}
		}

		[XmlAttribute]
		public double systemBZ
		{
			get
			{
				return systemBZField;
			}
			set
			{
				systemBZField = value;
			}
		}

		[XmlAttribute]
		public double residualX
		{
			get
			{
				return residualXField;
			}
			set
			{
				residualXField = value;
			}
		}

		[XmlAttribute]
		public double residualY
		{
			get
			{
				return residualYField;
			}
			set
			{
				residualYField = value;
			}
		}

		[XmlAttribute]
		public double residualZ
		{
			get
			{
				return residualZField;
			}
			set
			{
				residualZField = value;
			}
		}
	}
}
