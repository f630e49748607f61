using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class Author
	{
		private XmlNode[] anyField;

		private string createdByField;

		private string createdByEmailField;

		private string companyField;

		private string companyURLField;

		private DateTime timeStampField;

		private bool timeStampFieldSpecified;

		private XmlAttribute[] anyAttrField;

		[XmlAnyElement(Order = 0)]
		[XmlText]
		public XmlNode[] Any
		{
			get
			{
				return anyField;
			}
			set
			{
				anyField = value;
			}
		}

		[XmlAttribute]
		public string createdBy
		{
			get
			{
				return createdByField;
			}
			set
			{
				createdByField = value;
			}
		}

		[XmlAttribute]
		public string createdByEmail
		{
			get
			{
				return createdByEmailField;
			}
			set
			{
				createdByEmailField = value;
			}
		}

		[XmlAttribute]
		public string company
		{
			get
			{
				return companyField;
			}
			set
			{
				companyField = value;
			}
		}

		[XmlAttribute]
		public string companyURL
		{
			get
			{
				return companyURLField;
			}
			set
			{
				companyURLField = value;
			}
		}

		[XmlAttribute]
		public DateTime timeStamp
		{
			get
			{
				return timeStampField;
			}
			set
			{
				timeStampField = value;
			}
		}

		[XmlIgnore]
		public bool timeStampSpecified
		{
			get
			{
				return timeStampFieldSpecified;
			}
			set
			{
				timeStampFieldSpecified = value;
			}
		}

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr
		{
			get
			{
				return anyAttrField;
			}
			set
			{
				anyAttrField = value;
			}
		}

		public bool AnySpecified => anyField != null;

		public bool createdBySpecified => createdByField != null;

		public bool createdByEmailSpecified => createdByEmailField != null;

		public bool companySpecified => companyField != null;

		public bool companyURLSpecified => companyURLField != null;

		public bool AnyAttrSpecified => anyAttrField != null;
	}
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    public class CgPoints
    {
        private CgPoint[] cgPointField;

        private CgPoints[] cgPoints1Field;

        private CgPointsFeature[] featureField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private string codeField;

        private string zoneNumberField;

        private DTMAttributeType dTMAttributeField;

        private bool dTMAttributeFieldSpecified;

        [XmlElement("CgPoint", Order = 0)]
        public CgPoint[] CgPoint
        {
            get
            {
                return cgPointField;
            }
            set
            {
                cgPointField = value;
            }
        }

        [XmlElement("CgPoints", Order = 1)]
        public CgPoints[] CgPoints1
        {
            get
            {
                return cgPoints1Field;
            }
            set
            {
                cgPoints1Field = value;
            }
        }

        [XmlElement("Feature", Order = 2)]
        public CgPointsFeature[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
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

        [XmlAttribute]
        public stateType state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return stateFieldSpecified;
            }
            set
            {
                stateFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string code
        {
            get
            {
                return codeField;
            }
            set
            {
                codeField = value;
            }
        }

        [XmlAttribute(DataType = "positiveInteger")]
        public string zoneNumber
        {
            get
            {
                return zoneNumberField;
            }
            set
            {
                zoneNumberField = value;
            }
        }
        [XmlAttribute]
        public DTMAttributeType DTMAttribute
        {
            get
            {
                return dTMAttributeField;
            }
            set
            {
                dTMAttributeField = value;
            }
        }

        [XmlIgnore]
        public bool DTMAttributeSpecified
        {
            get
            {
                return dTMAttributeFieldSpecified;
            }
            set
            {
                dTMAttributeFieldSpecified = value;
            }
        }

        public bool CgPointSpecified => cgPointField != null;

        public bool CgPoints1Specified => cgPoints1Field != null;

        public bool FeatureSpecified => featureField != null;

        public bool descSpecified => descField != null;

        public bool nameSpecified => nameField != null;

        public bool codeSpecified => codeField != null;

        public bool zoneNumberSpecified => zoneNumberField != null;
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    public class CgPoint : PointType
    {
        private string oIDField;

        private string surveyOrderField;

        private survPntType pntSurvField;

        private bool pntSurvFieldSpecified;

        private string zoneNumberField;

        private string surveyHorizontalOrderField;

        private string surveyVerticalOrderField;

        private double localUncertainityField;

        private bool localUncertainityFieldSpecified;

        private double positionalUncertainityField;

        private bool positionalUncertainityFieldSpecified;

        [XmlAttribute]
        public string oID
        {
            get
            {
                return oIDField;
            }
            set
            {
                oIDField = value;
            }
        }

        [XmlAttribute]
        public string surveyOrder
        {
            get
            {
                return surveyOrderField;
            }
            set
            {
                surveyOrderField = value;
            }
        }

        [XmlAttribute]
        public survPntType pntSurv
        {
            get
            {
                return pntSurvField;
            }
            set
            {
                pntSurvField = value;
            }
        }

        [XmlIgnore]
        public bool pntSurvSpecified
        {
            get
            {
                return pntSurvFieldSpecified;
            }
            set
            {
                pntSurvFieldSpecified = value;
            }
        }
        [XmlAttribute(DataType = "positiveInteger")]
        public string zoneNumber
        {
            get
            {
                return zoneNumberField;
            }
            set
            {
                zoneNumberField = value;
            }
        }

        [XmlAttribute]
        public string surveyHorizontalOrder
        {
            get
            {
                return surveyHorizontalOrderField;
            }
            set
            {
                surveyHorizontalOrderField = value;
            }
        }

        [XmlAttribute]
        public string surveyVerticalOrder
        {
            get
            {
                return surveyVerticalOrderField;
            }
            set
            {
                surveyVerticalOrderField = value;
            }
        }

        [XmlAttribute]
        public double localUncertainity
        {
            get
            {
                return localUncertainityField;
            }
            set
            {
                localUncertainityField = value;
            }
        }

        [XmlIgnore]
        public bool localUncertainitySpecified
        {
            get
            {
                return localUncertainityFieldSpecified;
            }
            set
            {
                localUncertainityFieldSpecified = value;
            }
        }
        [XmlAttribute]
        public double positionalUncertainity
        {
            get
            {
                return positionalUncertainityField;
            }
            set
            {
                positionalUncertainityField = value;
            }
        }

        [XmlIgnore]
        public bool positionalUncertainitySpecified
        {
            get
            {
                return positionalUncertainityFieldSpecified;
            }
            set
            {
                positionalUncertainityFieldSpecified = value;
            }
        }

        public bool oIDSpecified => oIDField != null;

        public bool surveyOrderSpecified => surveyOrderField != null;

        public bool zoneNumberSpecified => zoneNumberField != null;

        public bool surveyHorizontalOrderSpecified => surveyHorizontalOrderField != null;

        public bool surveyVerticalOrderSpecified => surveyVerticalOrderField != null;
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    public class CgPointsFeature : InframodelAbstractFeatureType
    {
        private CgPointsFeatureProperty[] propertyField;

        private DocFileRef[] docFileRefField;

        private Feature[] featureField;

        [XmlElement("Property", Order = 0)]
        public CgPointsFeatureProperty[] Property
        {
            get
            {
                return propertyField;
            }
            set
            {
                propertyField = value;
            }
        }

        [XmlElement("DocFileRef", Order = 1)]
        public DocFileRef[] DocFileRef
        {
            get
            {
                return docFileRefField;
            }
            set
            {
                docFileRefField = value;
            }
        }

        [XmlElement("Feature", Order = 2)]
        public Feature[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        public bool PropertySpecified => propertyField != null;

        public bool DocFileRefSpecified => docFileRefField != null;

        public bool FeatureSpecified => featureField != null;
    }

    [DebuggerStepThrough]
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
	public class CgPointsFeatureProperty
	{
		private string labelField;

		private string valueField;

		[XmlAttribute]
		public string label
		{
			get
			{
				return labelField;
			}
			set
			{
				labelField = value;
			}
		}

		[XmlAttribute]
		public string value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}

		public bool labelSpecified => labelField != null;

		public bool valueSpecified => valueField != null;
	}
}
