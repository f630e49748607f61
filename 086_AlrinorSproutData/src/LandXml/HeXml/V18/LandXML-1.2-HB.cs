namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        public string PointRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineProjStnAlongLV { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasDesignCutFillHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasDesignStationAlongSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasDesignStationAlong { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreationDateTime { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasVdHingeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasVdHinge { get; set; }
    }
}
