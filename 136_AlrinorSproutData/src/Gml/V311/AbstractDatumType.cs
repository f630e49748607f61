using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlInclude(typeof(GeodeticDatumType))]
	[XmlInclude(typeof(VerticalDatumType))]
	[XmlInclude(typeof(EngineeringDatumType))]
	[XmlInclude(typeof(ImageDatumType))]
	[XmlInclude(typeof(TemporalDatumBaseType))]
	[XmlInclude(typeof(TemporalDatumType))]
	[XmlRoot("_Datum", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public abstract class AbstractDatumType : AbstractDatumBaseType
	{
		private IdentifierType[] datumIDField;

		private StringOrRefType remarksField;

		private CodeType anchorPointField;

		private DateTime realizationEpochField;

		private bool realizationEpochFieldSpecified;

		private ExtentType validAreaField;

		private string scopeField;

		public AbstractDatumType()
		{
			remarksField = new StringOrRefType();
			anchorPointField = new CodeType();
			validAreaField = new ExtentType();
		}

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
		public CodeType anchorPoint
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

		public bool datumIDSpecified => !object.Equals(datumIDField, null);

		public bool remarksSpecified => !object.Equals(remarksField, null);

		public bool anchorPointSpecified => !object.Equals(anchorPointField, null);

		public bool validAreaSpecified => !object.Equals(validAreaField, null);

		public bool scopeSpecified => !object.Equals(scopeField, null);
	}
}
