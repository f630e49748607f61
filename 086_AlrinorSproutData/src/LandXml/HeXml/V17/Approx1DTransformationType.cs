using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[Serializable]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = true)]
	[DesignerCategory("code")]
	public class Approx1DTransformationType
	{
		private double parAField;

		private double parBField;

		private double parCField;

		private double x0Field;

		private double y0Field;

		private HeightKindType heightKindField;

		/// <remarks />
		[XmlAttribute]
		public double parA
		{
			get
			{
				return parAField;
			}
			set
			{
				parAField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double parB
		{
			get
			{
				return parBField;
			}
			set
			{
				parBField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double parC
		{
			get
			{
				return parCField;
			}
			set
			{
				parCField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double X0
		{
			get
			{
				return x0Field;
			}
			set
			{
				x0Field = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double Y0
		{
			get
			{
				return y0Field;
			}
			set
			{
				y0Field = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public HeightKindType heightKind
		{
			get
			{
				return heightKindField;
			}
			set
			{
				heightKindField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double posBaryX { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double posBaryY { get; set; }
	}
}
