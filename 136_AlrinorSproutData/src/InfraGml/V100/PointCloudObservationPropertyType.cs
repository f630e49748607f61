using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
	[XmlType(Namespace = "http://www.opengis.net/infragml/observations/1.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	public class PointCloudObservationPropertyType
	{
		private PointCloudObservationType pointCloudObservationField;

		private string nilReasonField;

		private string remoteSchemaField;

		private bool ownsField;

		[XmlElement(Order = 0)]
		public PointCloudObservationType PointCloudObservation
		{
			get
			{
				return pointCloudObservationField;
			}
			set
			{
				pointCloudObservationField = value;
			}
		}

		[XmlAttribute]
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

		[XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified, Namespace = "http://www.opengis.net/gml/3.2")]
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

		[XmlAttribute]
		[DefaultValue(false)]
		public bool owns
		{
			get
			{
				return ownsField;
			}
			set
			{
				ownsField = value;
			}
		}

		public PointCloudObservationPropertyType()
		{
			pointCloudObservationField = new PointCloudObservationType();
			ownsField = false;
		}
	}
}
