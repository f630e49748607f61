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
	public class Helmert2DTransformationType
	{
		private double rotationField;

		private double rotationOriginalXField;

		private double rotationOriginalYField;

		private double shiftdXField;

		private double shiftdYField;

		private double scaleField;

		private TransformationModelType transformationModelField;

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double rotationZ { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double rotationOriginX { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double rotationOriginY { get; set; }
	}
}
