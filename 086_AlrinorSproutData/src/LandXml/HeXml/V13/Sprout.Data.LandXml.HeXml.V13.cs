using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
	public class CoordinateTypeCoordinatesLocal
	{
		private CartesianCoordinateType cartesianField;

		private GeodeticCoordinateType geodeticField;

		private GridCoordinateType gridField;

		public CartesianCoordinateType Cartesian
		{
			get
			{
				return cartesianField;
			}
			set
			{
				cartesianField = value;
			}
		}

		public GeodeticCoordinateType Geodetic
		{
			get
			{
				return geodeticField;
			}
			set
			{
				geodeticField = value;
			}
		}

		public GridCoordinateType Grid
		{
			get
			{
				return gridField;
			}
			set
			{
				gridField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
	public partial class Approx1DTransformationType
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

	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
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

	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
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

	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
	public class HexagonLandXMLCoordinateSystemDatumTransformation
	{
		private Helmert3DTransformationType helmert3DTransformationField;

		private string nameField;

		public Helmert3DTransformationType Helmert3DTransformation
		{
			get
			{
				return helmert3DTransformationField;
			}
			set
			{
				helmert3DTransformationField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		public HexagonLandXMLCoordinateSystemDatumTransformation()
		{
			helmert3DTransformationField = new Helmert3DTransformationType();
		}
	}

	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
	public class HexagonLandXMLCoordinateSystemProjection
	{
		private object itemField;

		private string nameField;

		[XmlElement("CustomizedProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCustomizedProjection))]
		[XmlElement("DoubleStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection))]
		[XmlElement("LambertConformalConicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection))]
		[XmlElement("LambertProjectionWithoutScale", typeof(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale))]
		[XmlElement("MercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionMercatorProjection))]
		[XmlElement("ObliqueMercator", typeof(HexagonLandXMLCoordinateSystemProjectionObliqueMercator))]
		[XmlElement("PolarStereographicProjection", typeof(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection))]
		[XmlElement("RectifiedSkewedOrthometricProjection", typeof(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection))]
		[XmlElement("TransverseMercatorProjection", typeof(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection))]
		[XmlElement("UTMProjection", typeof(HexagonLandXMLCoordinateSystemProjectionUTMProjection))]
		[XmlElement("Cassini-SoldnerProjection", typeof(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection))]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}
	}
	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
	public partial class HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
	{
		private double falseEField;

		private double falseNField;

		private double lambda0Field;

		private double phi0Field;

		[XmlAttribute]
		public double falseE
		{
			get
			{
				return falseEField;
			}
			set
			{
				falseEField = value;
			}
		}

		[XmlAttribute]
		public double falseN
		{
			get
			{
				return falseNField;
			}
			set
			{
				falseNField = value;
			}
		}

		[XmlAttribute]
		public double lambda0
		{
			get
			{
				return lambda0Field;
			}
			set
			{
				lambda0Field = value;
			}
		}

		[XmlAttribute]
		public double phi0
		{
			get
			{
				return phi0Field;
			}
			set
			{
				phi0Field = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.0.30319.450")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
	[DesignerCategory("code")]
	public class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
	{
		private CustomizedProjectionKind customizedProjectionKindField;

		[XmlAttribute]
		public CustomizedProjectionKind customizedProjectionKind
		{
			get
			{
				return customizedProjectionKindField;
			}
			set
			{
				customizedProjectionKindField = value;
			}
		}
	}
}
