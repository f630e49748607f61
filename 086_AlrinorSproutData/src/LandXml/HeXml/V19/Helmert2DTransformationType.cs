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
	public partial class Helmert2DTransformationType
	{
		private double rotationField;

		private double rotationOriginalXField;

		private double rotationOriginalYField;

		private double shiftdXField;

		private double shiftdYField;

		private double scaleField;

		private TransformationModelType transformationModelField;

		[XmlAttribute]
		public double rotation
		{
			get
			{
				return rotationField;
			}
			set
			{
				rotationField = value;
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
