namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentVertical {
        
        private RoadGmAlignmentVerticalPVI[] pVIField;
        
        private string nameField;
        
        private string refHorizontalNameField;
        
        private string startStationNOField;
        
        private double startAddDistField;
        
        private double cumulativeDistField;
        
        private string endStationNOField;
        
        private double endAddDistField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private string noteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PVI", Order=0)]
        public RoadGmAlignmentVerticalPVI[] PVI {
            get {
                return this.pVIField;
            }
            set {
                this.pVIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefHorizontalName {
            get {
                return this.refHorizontalNameField;
            }
            set {
                this.refHorizontalNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StartStationNO {
            get {
                return this.startStationNOField;
            }
            set {
                this.startStationNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StartAddDist {
            get {
                return this.startAddDistField;
            }
            set {
                this.startAddDistField = value;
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
        public string EndStationNO {
            get {
                return this.endStationNOField;
            }
            set {
                this.endStationNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double EndAddDist {
            get {
                return this.endAddDistField;
            }
            set {
                this.endAddDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
    }
}
