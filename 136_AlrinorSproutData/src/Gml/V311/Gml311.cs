using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Alrinor.Sprout.Data.Gml.V311;


namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("verticalCSRef", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class VerticalCSRefType
	{
		
		private VerticalCSType verticalCSField;
		
		private string remoteSchemaField;
		
		[XmlElement(Order=0)]
		public VerticalCSType VerticalCS
		{
			get
			{
				return this.verticalCSField;
			}
			set
			{
				this.verticalCSField = value;
			}
		}
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
		public string remoteSchema
		{
			get
			{
				return this.remoteSchemaField;
			}
			set
			{
				this.remoteSchemaField = value;
			}
		}
		
		[XmlIgnore()]
		public bool VerticalCSSpecified
		{
			get
			{
				return !(this.verticalCSField == null);
			}
		}
		
		[XmlIgnore()]
		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals(this.remoteSchemaField, null);
			}
		}
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("verticalDatumRef", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class VerticalDatumRefType
	{
		
		private VerticalDatumType verticalDatumField;
		
		private string remoteSchemaField;
		
		public VerticalDatumRefType()
		{
			this.verticalDatumField = new VerticalDatumType();
		}

		[XmlElement(Order=0)]
		public VerticalDatumType VerticalDatum
		{
			get
			{
				return this.verticalDatumField;
			}
			set
			{
				this.verticalDatumField = value;
			}
		}
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
		public string remoteSchema
		{
			get
			{
				return this.remoteSchemaField;
			}
			set
			{
				this.remoteSchemaField = value;
			}
		}
		
		[XmlIgnore()]
		public bool VerticalDatumSpecified
		{
			get
			{
				return !object.Equals(this.verticalDatumField, null);
			}
		}
		
		[XmlIgnore()]
		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals(this.remoteSchemaField, null);
			}
		}
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("GeographicCRS", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class GeographicCRSType : AbstractReferenceSystemType
	{
		
		private EllipsoidalCSRefType usesEllipsoidalCSField;
		
		private GeodeticDatumRefType usesGeodeticDatumField;
		
		public GeographicCRSType()
		{
			this.usesGeodeticDatumField = new GeodeticDatumRefType();
			this.usesEllipsoidalCSField = new EllipsoidalCSRefType();
		}

		[XmlElement(Order=0)]
		public EllipsoidalCSRefType usesEllipsoidalCS
		{
			get
			{
				return this.usesEllipsoidalCSField;
			}
			set
			{
				this.usesEllipsoidalCSField = value;
			}
		}
		
		[XmlElement(Order=1)]
		public GeodeticDatumRefType usesGeodeticDatum
		{
			get
			{
				return this.usesGeodeticDatumField;
			}
			set
			{
				this.usesGeodeticDatumField = value;
			}
		}
		
		[XmlIgnore()]
		public bool usesEllipsoidalCSSpecified
		{
			get
			{
				return !(this.usesEllipsoidalCSField == null);
			}
		}
		
		[XmlIgnore()]
		public bool usesGeodeticDatumSpecified
		{
			get
			{
				return !object.Equals(this.usesGeodeticDatumField, null);
			}
		}
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("ellipsoidalCSRef", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class EllipsoidalCSRefType
	{
		
		private EllipsoidalCSType ellipsoidalCSField;
		
		private string remoteSchemaField;
		
		public EllipsoidalCSRefType()
		{
			this.ellipsoidalCSField = new EllipsoidalCSType();
		}

		[XmlElement(Order=0)]
		public EllipsoidalCSType EllipsoidalCS
		{
			get
			{
				return this.ellipsoidalCSField;
			}
			set
			{
				this.ellipsoidalCSField = value;
			}
		}
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
		public string remoteSchema
		{
			get
			{
				return this.remoteSchemaField;
			}
			set
			{
				this.remoteSchemaField = value;
			}
		}
		
		[XmlIgnore()]
		public bool EllipsoidalCSSpecified
		{
			get
			{
				return !object.Equals(this.ellipsoidalCSField, null);
			}
		}
		
		[XmlIgnore()]
		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals(this.remoteSchemaField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("CompoundCRS", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class CompoundCRSType : AbstractReferenceSystemType
	{
		
		private CoordinateReferenceSystemRefType[] includesCRSField;
		
		public CompoundCRSType()
		{
		}

		[XmlElement("includesCRS", Order=0)]
		public CoordinateReferenceSystemRefType[] includesCRS
		{
			get
			{
				return this.includesCRSField;
			}
			set
			{
				this.includesCRSField = value;
			}
		}
		
		[XmlIgnore()]
		public bool includesCRSSpecified
		{
			get
			{
				return !object.Equals(this.includesCRSField, null);
			}
		}
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("_GeneralTransformation", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[XmlInclude(typeof(TransformationType))]
	[DebuggerStepThrough]
	public abstract class AbstractGeneralTransformationType : AbstractCoordinateOperationType
	{
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("Transformation", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class TransformationType : AbstractGeneralTransformationType
	{
		
		private OperationMethodRefType usesMethodField;
		
		private ParameterValueType[] usesValueField;
		
		public TransformationType()
		{
			this.usesMethodField = new OperationMethodRefType();
		}

		[XmlElement(Order=0)]
		public OperationMethodRefType usesMethod
		{
			get
			{
				return this.usesMethodField;
			}
			set
			{
				this.usesMethodField = value;
			}
		}
		
		[XmlElement("usesValue", Order=1)]
		public ParameterValueType[] usesValue
		{
			get
			{
				return this.usesValueField;
			}
			set
			{
				this.usesValueField = value;
			}
		}
		
		[XmlIgnore()]
		public bool usesMethodSpecified
		{
			get
			{
				return !object.Equals(this.usesMethodField, null);
			}
		}
		
		[XmlIgnore()]
		public bool usesValueSpecified
		{
			get
			{
				return !object.Equals(this.usesValueField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("PassThroughOperation", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class PassThroughOperationType : AbstractCoordinateOperationType
	{
		
		private string[] modifiedCoordinateField;
		
		private OperationRefType usesOperationField;
		
		public PassThroughOperationType()
		{
			this.usesOperationField = new OperationRefType();
		}

		[XmlElement("modifiedCoordinate", DataType="positiveInteger", Order=0)]
		public string[] modifiedCoordinate
		{
			get
			{
				return this.modifiedCoordinateField;
			}
			set
			{
				this.modifiedCoordinateField = value;
			}
		}
		
		[XmlElement(Order=1)]
		public OperationRefType usesOperation
		{
			get
			{
				return this.usesOperationField;
			}
			set
			{
				this.usesOperationField = value;
			}
		}
		
		[XmlIgnore()]
		public bool modifiedCoordinateSpecified
		{
			get
			{
				return !object.Equals(this.modifiedCoordinateField, null);
			}
		}
		
		[XmlIgnore()]
		public bool usesOperationSpecified
		{
			get
			{
				return !object.Equals(this.usesOperationField, null);
			}
		}
	}
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("usesOperation", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class OperationRefType
	{
		
		private AbstractCoordinateOperationType _OperationField;
		
		private string remoteSchemaField;
		
		public OperationRefType()
		{
		}

		[XmlElement(Order=0)]
		public AbstractCoordinateOperationType _Operation
		{
			get
			{
				return this._OperationField;
			}
			set
			{
				this._OperationField = value;
			}
		}
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
		public string remoteSchema
		{
			get
			{
				return this.remoteSchemaField;
			}
			set
			{
				this.remoteSchemaField = value;
			}
		}
		
		[XmlIgnore()]
		public bool _OperationSpecified
		{
			get
			{
				return !object.Equals(this._OperationField, null);
			}
		}
		
		[XmlIgnore()]
		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals(this.remoteSchemaField, null);
			}
		}
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("ConcatenatedOperation", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class ConcatenatedOperationType : AbstractCoordinateOperationType
	{
		
		private SingleOperationRefType[] usesSingleOperationField;
		
		public ConcatenatedOperationType()
		{
		}

		[XmlElement("usesSingleOperation", Order=0)]
		public SingleOperationRefType[] usesSingleOperation
		{
			get
			{
				return this.usesSingleOperationField;
			}
			set
			{
				this.usesSingleOperationField = value;
			}
		}
		
		[XmlIgnore()]
		public bool usesSingleOperationSpecified
		{
			get
			{
				return !object.Equals(this.usesSingleOperationField, null);
			}
		}
	}
	
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.opengis.net/gml")]
	[XmlRoot("usesSingleOperation", Namespace="http://www.opengis.net/gml", IsNullable=false)]
	[DebuggerStepThrough]
	public class SingleOperationRefType
	{
		
		private AbstractCoordinateOperationType _SingleOperationField;
		
		private string remoteSchemaField;
		
		public SingleOperationRefType()
		{
		}

		[XmlElement(Order=0)]
		public AbstractCoordinateOperationType _SingleOperation
		{
			get
			{
				return this._SingleOperationField;
			}
			set
			{
				this._SingleOperationField = value;
			}
		}
		
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
		public string remoteSchema
		{
			get
			{
				return this.remoteSchemaField;
			}
			set
			{
				this.remoteSchemaField = value;
			}
		}
		
		[XmlIgnore()]
		public bool _SingleOperationSpecified
		{
			get
			{
				return !object.Equals(this._SingleOperationField, null);
			}
		}
		
		[XmlIgnore()]
		public bool remoteSchemaSpecified
		{
			get
			{
				return !object.Equals(this.remoteSchemaField, null);
			}
		}
	}
}
