using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlInclude(typeof(VerticalDatumType))]
	[XmlInclude(typeof(EngineeringDatumType))]
	[XmlInclude(typeof(GeodeticDatumType))]
	[XmlInclude(typeof(ImageDatumType))]
	[XmlInclude(typeof(TemporalDatumBaseType))]
	[XmlInclude(typeof(TemporalDatumType))]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public abstract class AbstractDatumType : AbstractDatumBaseType
	{
		private IdentifierType[] datumIDField;

		private StringOrRefType remarksField;

		private CodeType1 anchorPointField;

		private DateTime realizationEpochField;

		private bool realizationEpochFieldSpecified;

		private ExtentType validAreaField;

		private string scopeField;

		[XmlElement("datumID", Order = 0)]
		public IdentifierType[] datumID
		{
			get
			{
				return datumIDField;
			}
			set
			{
				datumIDField = value;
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
		public CodeType1 anchorPoint
		{
			get
			{
				return anchorPointField;
			}
			set
			{
				anchorPointField = value;
			}
		}

		[XmlElement(DataType = "date", Order = 3)]
		public DateTime realizationEpoch
		{
			get
			{
				return realizationEpochField;
			}
			set
			{
				realizationEpochField = value;
			}
		}

		[XmlIgnore]
		public bool realizationEpochSpecified
		{
			get
			{
				return realizationEpochFieldSpecified;
			}
			set
			{
				realizationEpochFieldSpecified = value;
			}
		}

		[XmlElement(Order = 4)]
		public ExtentType validArea
		{
			get
			{
				return validAreaField;
			}
			set
			{
				validAreaField = value;
			}
		}

		[XmlElement(Order = 5)]
		public string scope
		{
			get
			{
				return scopeField;
			}
			set
			{
				scopeField = value;
			}
		}

		public bool datumIDSpecified
		{
			get
			{
				return !object.Equals((object)datumIDField, (object)null);
			}
		}

		public bool remarksSpecified
		{
			get
			{
				return !object.Equals((object)remarksField, (object)null);
			}
		}

		public bool anchorPointSpecified
		{
			get
			{
				return !object.Equals((object)anchorPointField, (object)null);
			}
		}

		public bool validAreaSpecified
		{
			get
			{
				return !object.Equals((object)validAreaField, (object)null);
			}
		}

		public bool scopeSpecified
		{
			get
			{
				return !object.Equals((object)scopeField, (object)null);
			}
		}

		public AbstractDatumType()
		{
			remarksField = new StringOrRefType();
			anchorPointField = new CodeType1();
			validAreaField = new ExtentType();
		}
	}
}
