using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
	[DesignerCategory("code")]
	public class Approx1DTransformationType
	{
		private double parAField;

		private double parBField;

		private double parCField;

		private double x0Field;

		private double y0Field;

		private HeightKindType heightKindField;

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
	}
}
