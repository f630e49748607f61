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
	public class Helmert3DTransformationType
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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
	}
}
