using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	public class Scan3DTransformationType
	{
		private double rotationXField;

		private double rotationYField;

		private double rotationZField;

		private double shiftdXField;

		private double shiftdYField;

		private double shiftdZField;

		private double scaleXField;

		private double scaleYField;

		private double scaleZField;

		[XmlAttribute]
		public double rotationX
		{
			get
			{
				return this.rotationXField;
			}
			set
			{
				this.rotationXField = value;
			}
		}

		[XmlAttribute]
		public double rotationY
		{
			get
			{
				return this.rotationYField;
			}
			set
			{
				this.rotationYField = value;
			}
		}

		[XmlAttribute]
		public double rotationZ
		{
			get
			{
				return this.rotationZField;
			}
			set
			{
				this.rotationZField = value;
			}
		}

		[XmlAttribute]
		public double shiftdX
		{
			get
			{
				return this.shiftdXField;
			}
			set
			{
				this.shiftdXField = value;
			}
		}

		[XmlAttribute]
		public double shiftdY
		{
			get
			{
				return this.shiftdYField;
			}
			set
			{
				this.shiftdYField = value;
			}
		}

		[XmlAttribute]
		public double shiftdZ
		{
			get
			{
				return this.shiftdZField;
			}
			set
			{
				this.shiftdZField = value;
			}
		}

		[XmlAttribute]
		public double scaleX
		{
			get
			{
				return this.scaleXField;
			}
			set
			{
				this.scaleXField = value;
			}
		}

		[XmlAttribute]
		public double scaleY
		{
			get
			{
				return this.scaleYField;
			}
			set
			{
				this.scaleYField = value;
			}
		}

		[XmlAttribute]
		public double scaleZ
		{
			get
			{
				return this.scaleZField;
			}
			set
			{
				this.scaleZField = value;
			}
		}
	}
}
