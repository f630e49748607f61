using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[DesignerCategory("code")]
	public class MD_VectorSpatialRepresentation_Type : AbstractMD_SpatialRepresentation_Type
	{
		private MD_TopologyLevelCode_PropertyType topologyLevelField;

		private MD_GeometricObjects_PropertyType[] geometricObjectsField;

		public MD_VectorSpatialRepresentation_Type()
		{
			topologyLevelField = new MD_TopologyLevelCode_PropertyType();
		}

		[XmlElement(Order = 0)]
		public MD_TopologyLevelCode_PropertyType topologyLevel
		{
			get
			{
				return topologyLevelField;
			}
			set
			{
				topologyLevelField = value;
			}
		}

		[XmlElement("geometricObjects", Order = 1)]
		public MD_GeometricObjects_PropertyType[] geometricObjects
		{
			get
			{
				return geometricObjectsField;
			}
			set
			{
				geometricObjectsField = value;
			}
		}

		public bool topologyLevelSpecified
		{
			get
			{
				return topologyLevelField != null;
			}
		}

		public bool geometricObjectsSpecified
		{
			get
			{
				return geometricObjectsField != null;
			}
		}
	}
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	public class MD_TopologyLevelCode_PropertyType
	{
		private CodeListValue_Type mD_TopologyLevelCodeField;

		private string nilReasonField;

		public MD_TopologyLevelCode_PropertyType()
		{
			mD_TopologyLevelCodeField = new CodeListValue_Type();
		}

		[XmlElement(Order = 0)]
		public CodeListValue_Type MD_TopologyLevelCode
		{
			get
			{
				return mD_TopologyLevelCodeField;
			}
			set
			{
				mD_TopologyLevelCodeField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return nilReasonField;
			}
			set
			{
				nilReasonField = value;
			}
		}

		public bool MD_TopologyLevelCodeSpecified
		{
			get
			{
				return mD_TopologyLevelCodeField != null;
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return nilReasonField != null;
			}
		}
	}
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	public class MD_GeometricObjects_PropertyType
	{
		private MD_GeometricObjects_Type mD_GeometricObjectsField;

		private string uuidrefField;

		private string nilReasonField;

		public MD_GeometricObjects_PropertyType()
		{
			mD_GeometricObjectsField = new MD_GeometricObjects_Type();
		}

		[XmlElement(Order = 0)]
		public MD_GeometricObjects_Type MD_GeometricObjects
		{
			get
			{
				return mD_GeometricObjectsField;
			}
			set
			{
				mD_GeometricObjectsField = value;
			}
		}

		[XmlAttribute]
		public string uuidref
		{
			get
			{
				return uuidrefField;
			}
			set
			{
				uuidrefField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return nilReasonField;
			}
			set
			{
				nilReasonField = value;
			}
		}

		public bool MD_GeometricObjectsSpecified
		{
			get
			{
				return mD_GeometricObjectsField != null;
			}
		}

		public bool uuidrefSpecified
		{
			get
			{
				return uuidrefField != null;
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return nilReasonField != null;
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class MD_GeometricObjects_Type : AbstractObject_Type
	{
		private MD_GeometricObjectTypeCode_PropertyType geometricObjectTypeField;

		private Integer_PropertyType geometricObjectCountField;

		public MD_GeometricObjects_Type()
		{
			geometricObjectTypeField = new MD_GeometricObjectTypeCode_PropertyType();
			geometricObjectCountField = new Integer_PropertyType();
		}

		[XmlElement(Order = 0)]
		public MD_GeometricObjectTypeCode_PropertyType geometricObjectType
		{
			get
			{
				return geometricObjectTypeField;
			}
			set
			{
				geometricObjectTypeField = value;
			}
		}

		[XmlElement(Order = 1)]
		public Integer_PropertyType geometricObjectCount
		{
			get
			{
				return geometricObjectCountField;
			}
			set
			{
				geometricObjectCountField = value;
			}
		}

		public bool geometricObjectTypeSpecified
		{
			get
			{
				return geometricObjectTypeField != null;
			}
		}

		public bool geometricObjectCountSpecified
		{
			get
			{
				return geometricObjectCountField != null;
			}
		}
	}
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[Serializable]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class MD_GeometricObjectTypeCode_PropertyType
	{
		private CodeListValue_Type mD_GeometricObjectTypeCodeField;

		private string nilReasonField;

		public MD_GeometricObjectTypeCode_PropertyType()
		{
			mD_GeometricObjectTypeCodeField = new CodeListValue_Type();
		}

		[XmlElement(Order = 0)]
		public CodeListValue_Type MD_GeometricObjectTypeCode
		{
			get
			{
				return mD_GeometricObjectTypeCodeField;
			}
			set
			{
				mD_GeometricObjectTypeCodeField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return nilReasonField;
			}
			set
			{
				nilReasonField = value;
			}
		}

		public bool MD_GeometricObjectTypeCodeSpecified
		{
			get
			{
				return mD_GeometricObjectTypeCodeField != null;
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return nilReasonField != null;
			}
		}
	}
	[DebuggerStepThrough]
	[XmlInclude(typeof(MD_Georectified_Type))]
	[XmlInclude(typeof(MD_Georeferenceable_Type))]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class MD_GridSpatialRepresentation_Type : AbstractMD_SpatialRepresentation_Type
	{
		private Integer_PropertyType numberOfDimensionsField;

		private MD_Dimension_PropertyType[] axisDimensionPropertiesField;

		private MD_CellGeometryCode_PropertyType cellGeometryField;

		private Boolean_PropertyType transformationParameterAvailabilityField;

		public MD_GridSpatialRepresentation_Type()
		{
			numberOfDimensionsField = new Integer_PropertyType();
			cellGeometryField = new MD_CellGeometryCode_PropertyType();
			transformationParameterAvailabilityField = new Boolean_PropertyType();
		}

		[XmlElement(Order = 0)]
		public Integer_PropertyType numberOfDimensions
		{
			get
			{
				return numberOfDimensionsField;
			}
			set
			{
				numberOfDimensionsField = value;
			}
		}

		[XmlElement("axisDimensionProperties", Order = 1)]
		public MD_Dimension_PropertyType[] axisDimensionProperties
		{
			get
			{
				return axisDimensionPropertiesField;
			}
			set
			{
				axisDimensionPropertiesField = value;
			}
		}

		[XmlElement(Order = 2)]
		public MD_CellGeometryCode_PropertyType cellGeometry
		{
			get
			{
				return cellGeometryField;
			}
			set
			{
				cellGeometryField = value;
			}
		}

		[XmlElement(Order = 3)]
		public Boolean_PropertyType transformationParameterAvailability
		{
			get
			{
				return transformationParameterAvailabilityField;
			}
			set
			{
				transformationParameterAvailabilityField = value;
			}
		}

		public bool numberOfDimensionsSpecified
		{
			get
			{
				return numberOfDimensionsField != null;
			}
		}

		public bool axisDimensionPropertiesSpecified
		{
			get
			{
				return axisDimensionPropertiesField != null;
			}
		}

		public bool cellGeometrySpecified
		{
			get
			{
				return cellGeometryField != null;
			}
		}

		public bool transformationParameterAvailabilitySpecified
		{
			get
			{
				return transformationParameterAvailabilityField != null;
			}
		}
	}
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[DebuggerStepThrough]
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class MD_Dimension_PropertyType
	{
		private MD_Dimension_Type mD_DimensionField;

		private string uuidrefField;

		private string nilReasonField;

		public MD_Dimension_PropertyType()
		{
			mD_DimensionField = new MD_Dimension_Type();
		}

		[XmlElement(Order = 0)]
		public MD_Dimension_Type MD_Dimension
		{
			get
			{
				return mD_DimensionField;
			}
			set
			{
				mD_DimensionField = value;
			}
		}

		[XmlAttribute]
		public string uuidref
		{
			get
			{
				return uuidrefField;
			}
			set
			{
				uuidrefField = value;
			}
		}

		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return nilReasonField;
			}
			set
			{
				nilReasonField = value;
			}
		}

		public bool MD_DimensionSpecified
		{
			get
			{
				return mD_DimensionField != null;
			}
		}

		public bool uuidrefSpecified
		{
			get
			{
				return uuidrefField != null;
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return nilReasonField != null;
			}
		}
	}
	[DebuggerStepThrough]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	public class MD_Dimension_Type : AbstractObject_Type
	{
		private MD_DimensionNameTypeCode_PropertyType dimensionNameField;

		private Integer_PropertyType dimensionSizeField;

		private Measure_PropertyType resolutionField;

		[XmlElement(Order = 0)]
		public MD_DimensionNameTypeCode_PropertyType dimensionName
		{
			get
			{
				return dimensionNameField;
			}
			set
			{
				dimensionNameField = value;
			}
		}

		[XmlElement(Order = 1)]
		public Integer_PropertyType dimensionSize
		{
			get
			{
				return dimensionSizeField;
			}
			set
			{
				dimensionSizeField = value;
			}
		}

		[XmlElement(Order = 2)]
		public Measure_PropertyType resolution
		{
			get
			{
				return resolutionField;
			}
			set
			{
				resolutionField = value;
			}
		}

		public bool dimensionNameSpecified
		{
			get
			{
				return dimensionNameField != null;
			}
		}

		public bool dimensionSizeSpecified
		{
			get
			{
				return dimensionSizeField != null;
			}
		}

		public bool resolutionSpecified
		{
			get
			{
				return resolutionField != null;
			}
		}
	}
}
