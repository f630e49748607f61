using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	/// <remarks/>
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
	[XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair : TransformationCommonPointPairType
	{
		private double systemAXField;

		private double systemAYField;

		private double systemAZField;

		private double systemBEastingField;

		private double systemBNorthingField;

		private double systemBHeightField;

		private double residualEastingField;

		private double residualNorthingField;

		private double residualHeightField;

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[XmlAttribute]
		public double systemBEasting
		{
			get
			{
				return this.systemBEastingField;
			}
			set
			{
				this.systemBEastingField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double systemBNorthing
		{
			get
			{
				return this.systemBNorthingField;
			}
			set
			{
				this.systemBNorthingField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double systemBHeight
		{
			get
			{
				return this.systemBHeightField;
			}
			set
			{
				this.systemBHeightField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double residualEasting
		{
			get
			{
				return this.residualEastingField;
			}
			set
			{
				this.residualEastingField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double residualNorthing
		{
			get
			{
				return this.residualNorthingField;
			}
			set
			{
				this.residualNorthingField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double residualHeight
		{
			get
			{
				return this.residualHeightField;
			}
			set
			{
				this.residualHeightField = value;
			}
		}
	}
}
