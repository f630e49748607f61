using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
 
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [Serializable()]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOArea : COGOCommon
    {
        private string cOGOAreaIDField;

        private double cOGOAreaField;

        private bool cOGOAreaFieldSpecified;

        private double cOGOAreaSubArea1SizeField;

        private bool cOGOAreaSubArea1SizeFieldSpecified;

        private double cOGOAreaSubArea2SizeField;

        private bool cOGOAreaSubArea2SizeFieldSpecified;

        private double cOGOAreaDistAlongLineField;

        private bool cOGOAreaDistAlongLineFieldSpecified;

        private string cOGOAreaDivisionMethodField;

        private string cOGOAreaDirectionMethodField;

        private string cOGOAreaOffsetLineMethodField;

        private string cOGOAreaNoPtsField;

        private string cOGOAreaRotationPtIDField;

        private double cOGOAreaRotationPtEastField;

        private bool cOGOAreaRotationPtEastFieldSpecified;

        private double cOGOAreaRotationPtNorthField;

        private bool cOGOAreaRotationPtNorthFieldSpecified;

        private double cOGOAreaRotationPtEllHtField;

        private bool cOGOAreaRotationPtEllHtFieldSpecified;

        private double cOGOAreaRotationPtOrthoHtField;

        private bool cOGOAreaRotationPtOrthoHtFieldSpecified;

        private double cOGOAreaRotationPtNegativeEastField;

        private bool cOGOAreaRotationPtNegativeEastFieldSpecified;

        private double cOGOAreaLineLengthField;

        private bool cOGOAreaLineLengthFieldSpecified;

        private double cOGOAreaLineAzimuthField;

        private bool cOGOAreaLineAzimuthFieldSpecified;

        private float cOGOAreaRatio1Field;

        private bool cOGOAreaRatio1FieldSpecified;

        private float cOGOAreaRatio2Field;

        private bool cOGOAreaRatio2FieldSpecified;

        private string cOGOArea1NumberPointsField;

        private string cOGOArea2NumberPointsField;

        private double cOGOAreaGradeAngularField;

        private bool cOGOAreaGradeAngularFieldSpecified;

        private double cOGOAreaGradePercentField;

        private bool cOGOAreaGradePercentFieldSpecified;

        private string cOGOAreaPointBIDField;

        private string cOGOAreaPointAIDField;

        private string cOGOAreaThroughPointIDField;

        private string cOGOAreaComputedPoint1IDField;

        private string cOGOAreaComputedPoint2IDField;

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaID
        {
            get
            {
                return this.cOGOAreaIDField;
            }
            set
            {
                this.cOGOAreaIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOArea
        {
            get
            {
                return this.cOGOAreaField;
            }
            set
            {
                this.cOGOAreaField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaSpecified
        {
            get
            {
                return this.cOGOAreaFieldSpecified;
            }
            set
            {
                this.cOGOAreaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaSubArea1Size
        {
            get
            {
                return this.cOGOAreaSubArea1SizeField;
            }
            set
            {
                this.cOGOAreaSubArea1SizeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaSubArea1SizeSpecified
        {
            get
            {
                return this.cOGOAreaSubArea1SizeFieldSpecified;
            }
            set
            {
                this.cOGOAreaSubArea1SizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaSubArea2Size
        {
            get
            {
                return this.cOGOAreaSubArea2SizeField;
            }
            set
            {
                this.cOGOAreaSubArea2SizeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaSubArea2SizeSpecified
        {
            get
            {
                return this.cOGOAreaSubArea2SizeFieldSpecified;
            }
            set
            {
                this.cOGOAreaSubArea2SizeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaDistAlongLine
        {
            get
            {
                return this.cOGOAreaDistAlongLineField;
            }
            set
            {
                this.cOGOAreaDistAlongLineField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaDistAlongLineSpecified
        {
            get
            {
                return this.cOGOAreaDistAlongLineFieldSpecified;
            }
            set
            {
                this.cOGOAreaDistAlongLineFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaDivisionMethod
        {
            get
            {
                return this.cOGOAreaDivisionMethodField;
            }
            set
            {
                this.cOGOAreaDivisionMethodField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaDirectionMethod
        {
            get
            {
                return this.cOGOAreaDirectionMethodField;
            }
            set
            {
                this.cOGOAreaDirectionMethodField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaOffsetLineMethod
        {
            get
            {
                return this.cOGOAreaOffsetLineMethodField;
            }
            set
            {
                this.cOGOAreaOffsetLineMethodField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string COGOAreaNoPts
        {
            get
            {
                return this.cOGOAreaNoPtsField;
            }
            set
            {
                this.cOGOAreaNoPtsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaRotationPtID
        {
            get
            {
                return this.cOGOAreaRotationPtIDField;
            }
            set
            {
                this.cOGOAreaRotationPtIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaRotationPtEast
        {
            get
            {
                return this.cOGOAreaRotationPtEastField;
            }
            set
            {
                this.cOGOAreaRotationPtEastField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRotationPtEastSpecified
        {
            get
            {
                return this.cOGOAreaRotationPtEastFieldSpecified;
            }
            set
            {
                this.cOGOAreaRotationPtEastFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaRotationPtNorth
        {
            get
            {
                return this.cOGOAreaRotationPtNorthField;
            }
            set
            {
                this.cOGOAreaRotationPtNorthField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRotationPtNorthSpecified
        {
            get
            {
                return this.cOGOAreaRotationPtNorthFieldSpecified;
            }
            set
            {
                this.cOGOAreaRotationPtNorthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaRotationPtEllHt
        {
            get
            {
                return this.cOGOAreaRotationPtEllHtField;
            }
            set
            {
                this.cOGOAreaRotationPtEllHtField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRotationPtEllHtSpecified
        {
            get
            {
                return this.cOGOAreaRotationPtEllHtFieldSpecified;
            }
            set
            {
                this.cOGOAreaRotationPtEllHtFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaRotationPtOrthoHt
        {
            get
            {
                return this.cOGOAreaRotationPtOrthoHtField;
            }
            set
            {
                this.cOGOAreaRotationPtOrthoHtField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRotationPtOrthoHtSpecified
        {
            get
            {
                return this.cOGOAreaRotationPtOrthoHtFieldSpecified;
            }
            set
            {
                this.cOGOAreaRotationPtOrthoHtFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaRotationPtNegativeEast
        {
            get
            {
                return this.cOGOAreaRotationPtNegativeEastField;
            }
            set
            {
                this.cOGOAreaRotationPtNegativeEastField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRotationPtNegativeEastSpecified
        {
            get
            {
                return this.cOGOAreaRotationPtNegativeEastFieldSpecified;
            }
            set
            {
                this.cOGOAreaRotationPtNegativeEastFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaLineLength
        {
            get
            {
                return this.cOGOAreaLineLengthField;
            }
            set
            {
                this.cOGOAreaLineLengthField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaLineLengthSpecified
        {
            get
            {
                return this.cOGOAreaLineLengthFieldSpecified;
            }
            set
            {
                this.cOGOAreaLineLengthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaLineAzimuth
        {
            get
            {
                return this.cOGOAreaLineAzimuthField;
            }
            set
            {
                this.cOGOAreaLineAzimuthField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaLineAzimuthSpecified
        {
            get
            {
                return this.cOGOAreaLineAzimuthFieldSpecified;
            }
            set
            {
                this.cOGOAreaLineAzimuthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public float COGOAreaRatio1
        {
            get
            {
                return this.cOGOAreaRatio1Field;
            }
            set
            {
                this.cOGOAreaRatio1Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRatio1Specified
        {
            get
            {
                return this.cOGOAreaRatio1FieldSpecified;
            }
            set
            {
                this.cOGOAreaRatio1FieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public float COGOAreaRatio2
        {
            get
            {
                return this.cOGOAreaRatio2Field;
            }
            set
            {
                this.cOGOAreaRatio2Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaRatio2Specified
        {
            get
            {
                return this.cOGOAreaRatio2FieldSpecified;
            }
            set
            {
                this.cOGOAreaRatio2FieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string COGOArea1NumberPoints
        {
            get
            {
                return this.cOGOArea1NumberPointsField;
            }
            set
            {
                this.cOGOArea1NumberPointsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string COGOArea2NumberPoints
        {
            get
            {
                return this.cOGOArea2NumberPointsField;
            }
            set
            {
                this.cOGOArea2NumberPointsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaGradeAngular
        {
            get
            {
                return this.cOGOAreaGradeAngularField;
            }
            set
            {
                this.cOGOAreaGradeAngularField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaGradeAngularSpecified
        {
            get
            {
                return this.cOGOAreaGradeAngularFieldSpecified;
            }
            set
            {
                this.cOGOAreaGradeAngularFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double COGOAreaGradePercent
        {
            get
            {
                return this.cOGOAreaGradePercentField;
            }
            set
            {
                this.cOGOAreaGradePercentField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool COGOAreaGradePercentSpecified
        {
            get
            {
                return this.cOGOAreaGradePercentFieldSpecified;
            }
            set
            {
                this.cOGOAreaGradePercentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaPointBID
        {
            get
            {
                return this.cOGOAreaPointBIDField;
            }
            set
            {
                this.cOGOAreaPointBIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaPointAID
        {
            get
            {
                return this.cOGOAreaPointAIDField;
            }
            set
            {
                this.cOGOAreaPointAIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaThroughPointID
        {
            get
            {
                return this.cOGOAreaThroughPointIDField;
            }
            set
            {
                this.cOGOAreaThroughPointIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaComputedPoint1ID
        {
            get
            {
                return this.cOGOAreaComputedPoint1IDField;
            }
            set
            {
                this.cOGOAreaComputedPoint1IDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string COGOAreaComputedPoint2ID
        {
            get
            {
                return this.cOGOAreaComputedPoint2IDField;
            }
            set
            {
                this.cOGOAreaComputedPoint2IDField = value;
            }
        }
    }
}
