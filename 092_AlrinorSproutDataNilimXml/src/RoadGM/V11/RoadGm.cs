namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1", IsNullable=false)]
    public class RoadGm {
        
        private RoadGmGmPnts[] gmPntsGrpField;
        
        private RoadGmAlignment[] alignmentsField;
        
        private RoadGmExVerticalSurfaceLine[] exVerticalSurfaceLinesField;
        
        private string routeNameField;
        
        private RoadGmClassification classificationField;
        
        private RoadGmDesignSpeed designSpeedField;
        
        private string trafficVolumeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("GmPnts", IsNullable=false)]
        public RoadGmGmPnts[] GmPntsGrp {
            get {
                return this.gmPntsGrpField;
            }
            set {
                this.gmPntsGrpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Alignment", IsNullable=false)]
        public RoadGmAlignment[] Alignments {
            get {
                return this.alignmentsField;
            }
            set {
                this.alignmentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ExVerticalSurfaceLine", IsNullable=false)]
        public RoadGmExVerticalSurfaceLine[] ExVerticalSurfaceLines {
            get {
                return this.exVerticalSurfaceLinesField;
            }
            set {
                this.exVerticalSurfaceLinesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RouteName {
            get {
                return this.routeNameField;
            }
            set {
                this.routeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RoadGmClassification Classification {
            get {
                return this.classificationField;
            }
            set {
                this.classificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RoadGmDesignSpeed DesignSpeed {
            get {
                return this.designSpeedField;
            }
            set {
                this.designSpeedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TrafficVolume {
            get {
                return this.trafficVolumeField;
            }
            set {
                this.trafficVolumeField = value;
            }
        }
    }
}
