using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScaleMatchPoints : COGOCommon
    {

        private COGOSourceTargetPointsCommon[] cOGOSourceTargetPointsField;

        private string cOGOShiftRotateScaleNumberCommonPtPairsField;

        private string cOGOShiftRotateScaleNumberPointsSkippedField;

        private string cOGOShiftRotateScaleNumberPointsCreatedField;

        private double cOGOShiftRotateScaleRotationField;

        private bool cOGOShiftRotateScaleRotationFieldSpecified;

        private double cOGOShiftRotateScaleSetScaleField;

        private bool cOGOShiftRotateScaleSetScaleFieldSpecified;

        private double cOGOShiftRotateScaleEastShiftField;

        private bool cOGOShiftRotateScaleEastShiftFieldSpecified;

        private double cOGOShiftRotateScaleNorthShiftField;

        private bool cOGOShiftRotateScaleNorthShiftFieldSpecified;

        private double cOGOShiftRotateScaleHeightShiftField;

        private bool cOGOShiftRotateScaleHeightShiftFieldSpecified;

        /// <remarks/>
        [XmlElementAttribute("COGOSourceTargetPoints", Order = 0)]
        public COGOSourceTargetPointsCommon[] COGOSourceTargetPoints
        {
            get
            {
                return this.cOGOSourceTargetPointsField;
            }
            set
            {
                this.cOGOSourceTargetPointsField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string COGOShiftRotateScaleNumberCommonPtPairs
        {
            get
            {
                return this.cOGOShiftRotateScaleNumberCommonPtPairsField;
            }
            set
            {
                this.cOGOShiftRotateScaleNumberCommonPtPairsField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string COGOShiftRotateScaleNumberPointsSkipped
        {
            get
            {
                return this.cOGOShiftRotateScaleNumberPointsSkippedField;
            }
            set
            {
                this.cOGOShiftRotateScaleNumberPointsSkippedField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string COGOShiftRotateScaleNumberPointsCreated
        {
            get
            {
                return this.cOGOShiftRotateScaleNumberPointsCreatedField;
            }
            set
            {
                this.cOGOShiftRotateScaleNumberPointsCreatedField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleRotation
        {
            get
            {
                return this.cOGOShiftRotateScaleRotationField;
            }
            set
            {
                this.cOGOShiftRotateScaleRotationField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleRotationSpecified
        {
            get
            {
                return this.cOGOShiftRotateScaleRotationFieldSpecified;
            }
            set
            {
                this.cOGOShiftRotateScaleRotationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSetScale
        {
            get
            {
                return this.cOGOShiftRotateScaleSetScaleField;
            }
            set
            {
                this.cOGOShiftRotateScaleSetScaleField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSetScaleSpecified
        {
            get
            {
                return this.cOGOShiftRotateScaleSetScaleFieldSpecified;
            }
            set
            {
                this.cOGOShiftRotateScaleSetScaleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleEastShift
        {
            get
            {
                return this.cOGOShiftRotateScaleEastShiftField;
            }
            set
            {
                this.cOGOShiftRotateScaleEastShiftField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleEastShiftSpecified
        {
            get
            {
                return this.cOGOShiftRotateScaleEastShiftFieldSpecified;
            }
            set
            {
                this.cOGOShiftRotateScaleEastShiftFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleNorthShift
        {
            get
            {
                return this.cOGOShiftRotateScaleNorthShiftField;
            }
            set
            {
                this.cOGOShiftRotateScaleNorthShiftField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleNorthShiftSpecified
        {
            get
            {
                return this.cOGOShiftRotateScaleNorthShiftFieldSpecified;
            }
            set
            {
                this.cOGOShiftRotateScaleNorthShiftFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleHeightShift
        {
            get
            {
                return this.cOGOShiftRotateScaleHeightShiftField;
            }
            set
            {
                this.cOGOShiftRotateScaleHeightShiftField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleHeightShiftSpecified
        {
            get
            {
                return this.cOGOShiftRotateScaleHeightShiftFieldSpecified;
            }
            set
            {
                this.cOGOShiftRotateScaleHeightShiftFieldSpecified = value;
            }
        }
    }
}
