using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
	public partial class Helmert3DTransformationType
	{
		private double rotationXField;

		private double rotationYField;

		private double rotationZField;

		private double rotationOriginalXField;

		private double rotationOriginalYField;

		private double rotationOriginalZField;

		private double shiftdXField;

		private double shiftdYField;

		private double shiftdZField;

		private double scaleField;

		private HeightKindType heightKindField;

		private TransformationModelType transformationModelField;

		[XmlAttribute]
		public double rotationX
		{
			get
			{
				return rotationXField;
			}
			set
			{
				rotationXField = value;
			}
		}

		[XmlAttribute]
		public double rotationY
		{
			get
			{
				return rotationYField;
			}
			set
			{
				rotationYField = value;
			}
		}

		[XmlAttribute]
		public double rotationZ
		{
			get
			{
				return rotationZField;
			}
			set
			{
				rotationZField = value;
			}
		}

		[XmlAttribute]
		public double rotationOriginalX
		{
			get
			{
				return rotationOriginalXField;
			}
			set
			{
				rotationOriginalXField = value;
			}
		}

		[XmlAttribute]
		public double rotationOriginalY
		{
			get
			{
				return rotationOriginalYField;
			}
			set
			{
				rotationOriginalYField = value;
			}
		}

		[XmlAttribute]
		public double rotationOriginalZ
		{
			get
			{
				return rotationOriginalZField;
			}
			set
			{
				rotationOriginalZField = value;
			}
		}

		[XmlAttribute]
		public double shiftdX
		{
			get
			{
				return shiftdXField;
			}
			set
			{
				shiftdXField = value;
			}
		}

		[XmlAttribute]
		public double shiftdY
		{
			get
			{
				return shiftdYField;
			}
			set
			{
				shiftdYField = value;
			}
		}

		[XmlAttribute]
		public double shiftdZ
		{
			get
			{
				return shiftdZField;
			}
			set
			{
				shiftdZField = value;
			}
		}

		[XmlAttribute]
		public double scale
		{
			get
			{
				return scaleField;
			}
			set
			{
				scaleField = value;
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

		[XmlAttribute]
		public TransformationModelType transformationModel
		{
			get
			{
				return transformationModelField;
			}
			set
			{
				transformationModelField = value;
			}
		}
	}
}
