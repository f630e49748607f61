namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    public class RoadGmAlignmentHorizontal {
        
        private RoadGmAlignmentHorizontalStationEquation stationEquationField;
        
        private GmPntType[] elementPntsField;
        
        private GmPntType[] pIsField;
        
        private RoadGmAlignmentHorizontalIntermediatePnt[] intermediatePntsField;
        
        private RoadGmAlignmentHorizontalGmElement[] gmElementField;
        
        private RoadGmAlignmentHorizontalCPVI[] superelevationField;
        
        private string nameField;
        
        private string startStationNOField;
        
        private double startAddDistField;
        
        private double cumulativeDistField;
        
        private string endStationNOField;
        
        private double endAddDistField;
        
        private double lengthField;
        
        private string methodField;
        
        private string noteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RoadGmAlignmentHorizontalStationEquation StationEquation {
            get {
                return this.stationEquationField;
            }
            set {
                this.stationEquationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ElementPnt", IsNullable=false)]
        public GmPntType[] ElementPnts {
            get {
                return this.elementPntsField;
            }
            set {
                this.elementPntsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PI", IsNullable=false)]
        public GmPntType[] PIs {
            get {
                return this.pIsField;
            }
            set {
                this.pIsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IntermediatePnt", IsNullable=false)]
        public RoadGmAlignmentHorizontalIntermediatePnt[] IntermediatePnts {
            get {
                return this.intermediatePntsField;
            }
            set {
                this.intermediatePntsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GmElement", Order=4)]
        public RoadGmAlignmentHorizontalGmElement[] GmElement {
            get {
                return this.gmElementField;
            }
            set {
                this.gmElementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CPVI", IsNullable=false)]
        public RoadGmAlignmentHorizontalCPVI[] Superelevation {
            get {
                return this.superelevationField;
            }
            set {
                this.superelevationField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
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
