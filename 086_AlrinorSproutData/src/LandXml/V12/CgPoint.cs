using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.0.30319.233")]
	[DesignerCategory("code")]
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
	
        private string descGeomField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descGeom {
            get {
                return this.descGeomField;
            }
            set {
                this.descGeomField = value;
            }
        }
    }
}
