namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CLSCompliantAttribute(false)]
    public class HexagonLandXMLApplicationResultsApplicationReflineMeasure : RefLineCommon
    {
        
        private string refLineMeasPointIDField;
        
        private double refLineMeasSlopeField;
        
        private bool refLineMeasSlopeFieldSpecified;
        
        private double refLineMeasCutFillField;
        
        private bool refLineMeasCutFillFieldSpecified;
        
        private double refLineMeasSdHingeField;
        
        private bool refLineMeasSdHingeFieldSpecified;
        
        private double refLineMeasHdHingeField;
        
        private bool refLineMeasHdHingeFieldSpecified;
        
        private double refLineMeasHtDiffHingeField;
        
        private bool refLineMeasHtDiffHingeFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMeasPointID
        {
            get
            {
                return this.refLineMeasPointIDField;
            }
            set
            {
                this.refLineMeasPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSlope
        {
            get
            {
                return this.refLineMeasSlopeField;
            }
            set
            {
                this.refLineMeasSlopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSlopeSpecified
        {
            get
            {
                return this.refLineMeasSlopeFieldSpecified;
            }
            set
            {
                this.refLineMeasSlopeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasCutFill
        {
            get
            {
                return this.refLineMeasCutFillField;
            }
            set
            {
                this.refLineMeasCutFillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasCutFillSpecified
        {
            get
            {
                return this.refLineMeasCutFillFieldSpecified;
            }
            set
            {
                this.refLineMeasCutFillFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasSdHinge
        {
            get
            {
                return this.refLineMeasSdHingeField;
            }
            set
            {
                this.refLineMeasSdHingeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasSdHingeSpecified
        {
            get
            {
                return this.refLineMeasSdHingeFieldSpecified;
            }
            set
            {
                this.refLineMeasSdHingeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHdHinge
        {
            get
            {
                return this.refLineMeasHdHingeField;
            }
            set
            {
                this.refLineMeasHdHingeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHdHingeSpecified
        {
            get
            {
                return this.refLineMeasHdHingeFieldSpecified;
            }
            set
            {
                this.refLineMeasHdHingeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasHtDiffHinge
        {
            get
            {
                return this.refLineMeasHtDiffHingeField;
            }
            set
            {
                this.refLineMeasHtDiffHingeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasHtDiffHingeSpecified
        {
            get
            {
                return this.refLineMeasHtDiffHingeFieldSpecified;
            }
            set
            {
                this.refLineMeasHtDiffHingeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime PointTimeUTC { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLinePoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Application { get; set; }
    }
}
