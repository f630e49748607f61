namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalCPVISPVIPnt {
        
        private string stationNOField;
        
        private double addDistField;
        
        private double cumulativeDistField;
        
        private double gradeField;
        
        private double vCLField;
        
        private bool vCLFieldSpecified;
        
        private double vCRField;
        
        private bool vCRFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StationNO {
            get {
                return this.stationNOField;
            }
            set {
                this.stationNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AddDist {
            get {
                return this.addDistField;
            }
            set {
                this.addDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Grade {
            get {
                return this.gradeField;
            }
            set {
                this.gradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VCL {
            get {
                return this.vCLField;
            }
            set {
                this.vCLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCLSpecified {
            get {
                return this.vCLFieldSpecified;
            }
            set {
                this.vCLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VCR {
            get {
                return this.vCRField;
            }
            set {
                this.vCRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCRSpecified {
            get {
                return this.vCRFieldSpecified;
            }
            set {
                this.vCRFieldSpecified = value;
            }
        }
    }
}
