namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalStationEquationBrake {
        
        private string beforeStationNOField;
        
        private double beforeAddDistField;
        
        private bool beforeAddDistFieldSpecified;
        
        private double cumulativeDistField;
        
        private string afterStationNOField;
        
        private double afterAddDistField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string BeforeStationNO {
            get {
                return this.beforeStationNOField;
            }
            set {
                this.beforeStationNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BeforeAddDist {
            get {
                return this.beforeAddDistField;
            }
            set {
                this.beforeAddDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeforeAddDistSpecified {
            get {
                return this.beforeAddDistFieldSpecified;
            }
            set {
                this.beforeAddDistFieldSpecified = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string AfterStationNO {
            get {
                return this.afterStationNOField;
            }
            set {
                this.afterStationNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AfterAddDist {
            get {
                return this.afterAddDistField;
            }
            set {
                this.afterAddDistField = value;
            }
        }
    }
}
