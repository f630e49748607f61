using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class DegreesType
	{
		[XmlAttribute]
		public string direction { get; set; }

		[XmlText(DataType = "nonNegativeInteger")]
		public string Value { get; set; }

		public bool directionSpecified => !object.Equals(direction, null);

		public bool ValueSpecified => !object.Equals(Value, null);
	}
	[Serializable]
	[XmlInclude(typeof(PrimeMeridianType))]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public abstract class PrimeMeridianBaseType : DefinitionType
	{
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class EllipsoidRefType
	{
		private EllipsoidType ellipsoidField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public EllipsoidType Ellipsoid
		{
			get
			{
				return ellipsoidField;
			}
			set
			{
				ellipsoidField = value;
			}
		}

		[XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public bool EllipsoidSpecified => !object.Equals(ellipsoidField, null);

		public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);

		public EllipsoidRefType()
		{
			ellipsoidField = new EllipsoidType();
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class EllipsoidType : EllipsoidBaseType
	{
		private IdentifierType[] ellipsoidIDField;

		private StringOrRefType remarksField;

		private MeasureType semiMajorAxisField;

		private SecondDefiningParameterType secondDefiningParameterField;

		[XmlElement("ellipsoidID", Order = 0)]
		public IdentifierType[] ellipsoidID
		{
			get
			{
				return ellipsoidIDField;
			}
			set
			{
				ellipsoidIDField = value;
			}
		}

		[XmlElement(Order = 1)]
		public StringOrRefType remarks
		{
			get
			{
				return remarksField;
			}
			set
			{
				remarksField = value;
			}
		}

		[XmlElement(Order = 2)]
		public MeasureType semiMajorAxis
		{
			get
			{
				return semiMajorAxisField;
			}
			set
			{
				semiMajorAxisField = value;
			}
		}

		[XmlElement(Order = 3)]
		public SecondDefiningParameterType secondDefiningParameter
		{
			get
			{
				return secondDefiningParameterField;
			}
			set
			{
				secondDefiningParameterField = value;
			}
		}

		public bool ellipsoidIDSpecified => !object.Equals(ellipsoidIDField, null);

		public bool remarksSpecified => !object.Equals(remarksField, null);

		public bool semiMajorAxisSpecified => !object.Equals(semiMajorAxisField, null);

		public bool secondDefiningParameterSpecified => !object.Equals(secondDefiningParameterField, null);

		public EllipsoidType()
		{
			remarksField = new StringOrRefType();
			semiMajorAxisField = new MeasureType();
			secondDefiningParameterField = new SecondDefiningParameterType();
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class SecondDefiningParameterType
	{
		private object itemField;

		private ItemChoiceType2 itemElementNameField;

		[XmlElement("inverseFlattening", typeof(MeasureType), Order = 0)]
		[XmlChoiceIdentifier("ItemElementName")]
		[XmlElement("isSphere", typeof(isSphere), Order = 0)]
		[XmlElement("semiMinorAxis", typeof(MeasureType), Order = 0)]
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

		[XmlIgnore]
		[XmlElement(Order = 1)]
		public ItemChoiceType2 ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
			}
		}

		public bool ItemSpecified => !object.Equals(itemField, null);

		public bool ItemElementNameSpecified => !object.Equals(itemElementNameField, null);

		public SecondDefiningParameterType()
		{
		}
	}
	[Serializable]
	[XmlInclude(typeof(EllipsoidType))]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public abstract class EllipsoidBaseType : DefinitionType
	{
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class VerticalDatumType : AbstractDatumType
	{
		private VerticalDatumTypeType verticalDatumTypeField;

		[XmlElement(Order = 0)]
		public VerticalDatumTypeType verticalDatumType
		{
			get
			{
				return verticalDatumTypeField;
			}
			set
			{
				verticalDatumTypeField = value;
			}
		}

		public bool verticalDatumTypeSpecified => !object.Equals(verticalDatumTypeField, null);

		public VerticalDatumType()
		{
			verticalDatumTypeField = new VerticalDatumTypeType();
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class ImageDatumType : AbstractDatumType
	{
		private PixelInCellType pixelInCellField;

		[XmlElement(Order = 0)]
		public PixelInCellType pixelInCell
		{
			get
			{
				return pixelInCellField;
			}
			set
			{
				pixelInCellField = value;
			}
		}

		public bool pixelInCellSpecified => !object.Equals(pixelInCellField, null);

		public ImageDatumType()
		{
			pixelInCellField = new PixelInCellType();
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class EngineeringDatumType : AbstractDatumType
	{
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class ImageCRSType : AbstractReferenceSystemType
	{
		private object itemField;

		private ImageDatumRefType usesImageDatumField;

		[XmlElement("usesCartesianCS", typeof(CartesianCSRefType), Order = 0)]
		[XmlElement("usesObliqueCartesianCS", typeof(ObliqueCartesianCSRefType), Order = 0)]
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

		[XmlElement(Order = 1)]
		public ImageDatumRefType usesImageDatum
		{
			get
			{
				return usesImageDatumField;
			}
			set
			{
				usesImageDatumField = value;
			}
		}

		public bool ItemSpecified => !object.Equals(itemField, null);

		public bool usesImageDatumSpecified => !object.Equals(usesImageDatumField, null);
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class CartesianCSRefType
	{
		private CartesianCSType cartesianCSField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public CartesianCSType CartesianCS
		{
			get
			{
				return cartesianCSField;
			}
			set
			{
				cartesianCSField = value;
			}
		}

		[XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public bool CartesianCSSpecified => !object.Equals(cartesianCSField, null);

		public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class ObliqueCartesianCSRefType
	{
		private ObliqueCartesianCSType obliqueCartesianCSField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public ObliqueCartesianCSType ObliqueCartesianCS
		{
			get
			{
				return obliqueCartesianCSField;
			}
			set
			{
				obliqueCartesianCSField = value;
			}
		}

		[XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public bool ObliqueCartesianCSSpecified => !object.Equals(obliqueCartesianCSField, null);

		public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);

		public ObliqueCartesianCSRefType()
		{
			obliqueCartesianCSField = new ObliqueCartesianCSType();
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class ImageDatumRefType
	{
		private ImageDatumType imageDatumField;

		private string remoteSchemaField;

		[XmlElement(Order = 0)]
		public ImageDatumType ImageDatum
		{
			get
			{
				return imageDatumField;
			}
			set
			{
				imageDatumField = value;
			}
		}

		[XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
		public string remoteSchema
		{
			get
			{
				return remoteSchemaField;
			}
			set
			{
				remoteSchemaField = value;
			}
		}

		public bool ImageDatumSpecified => !object.Equals(imageDatumField, null);

		public bool remoteSchemaSpecified => !object.Equals(remoteSchemaField, null);

		public ImageDatumRefType()
		{
			imageDatumField = new ImageDatumType();
		}
	}
}
