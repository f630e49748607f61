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
	public class Helmert2DTransformationType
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

		private double rotationAngleField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double rotationAngle {
		    get {
		        return this.rotationAngleField;
		    }
		    set {
		        this.rotationAngleField = value;
		    }
		}

		private double shiftXField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double shiftX {
		    get {
		        return this.shiftXField;
		    }
		    set {
		        this.shiftXField = value;
		    }
		}

		private double shiftYField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double shiftY {
		    get {
		        return this.shiftYField;
		    }
		    set {
		        this.shiftYField = value;
		    }
		}

		private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation helmert3DTransformationField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute()]
		public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation helmert3DTransformation {
		    get {
		        return this.helmert3DTransformationField;
		    }
		    set {
		        this.helmert3DTransformationField = value;
		    }
		}

		private double rotationXYField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double rotationXY {
		    get {
		        return this.rotationXYField;
		    }
		    set {
		        this.rotationXYField = value;
		    }
		}

		private double originalAXField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double originalAX {
		    get {
		        return this.originalAXField;
		    }
		    set {
		        this.originalAXField = value;
		    }
		}

		private double originalAYField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double originalAY {
		    get {
		        return this.originalAYField;
		    }
		    set {
		        this.originalAYField = value;
		    }
		}

		private TransformationModelType modelTypeField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TransformationModelType modelType {
		    get {
		        return this.modelTypeField;
		    }
		    set {
		        this.modelTypeField = value;
		    }
		}
	}
}
