namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class GPSVector {
        
        private PointType targetPointField;
        
        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
        
        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
        
        private object[] itemsField;
        
        private double dxField;
        
        private double dyField;
        
        private double dzField;
        
        private string setupID_AField;
        
        private string setupID_BField;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private double horizontalPrecisionField;
        
        private bool horizontalPrecisionFieldSpecified;
        
        private double verticalPrecisionField;
        
        private bool verticalPrecisionFieldSpecified;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setIDField;
        
        private string solutionDataLinkField;
        
        private string[] coordGeomRefsField;
        
        public GPSVector() {
            this.targetPointField = null;
            this.gPSQCInfoLevel1Field = null;
            this.gPSQCInfoLevel2Field = null;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GPSQCInfoLevel1 GPSQCInfoLevel1 {
            get {
                return this.gPSQCInfoLevel1Field;
            }
            set {
                this.gPSQCInfoLevel1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GPSQCInfoLevel2 GPSQCInfoLevel2 {
            get {
                return this.gPSQCInfoLevel2Field;
            }
            set {
                this.gPSQCInfoLevel2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=3)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dX {
            get {
                return this.dxField;
            }
            set {
                this.dxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dY {
            get {
                return this.dyField;
            }
            set {
                this.dyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dZ {
            get {
                return this.dzField;
            }
            set {
                this.dzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID_A {
            get {
                return this.setupID_AField;
            }
            set {
                this.setupID_AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID_B {
            get {
                return this.setupID_BField;
            }
            set {
                this.setupID_BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizontalPrecision {
            get {
                return this.horizontalPrecisionField;
            }
            set {
                this.horizontalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizontalPrecisionSpecified {
            get {
                return this.horizontalPrecisionFieldSpecified;
            }
            set {
                this.horizontalPrecisionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalPrecision {
            get {
                return this.verticalPrecisionField;
            }
            set {
                this.verticalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalPrecisionSpecified {
            get {
                return this.verticalPrecisionFieldSpecified;
            }
            set {
                this.verticalPrecisionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string solutionDataLink {
            get {
                return this.solutionDataLinkField;
            }
            set {
                this.solutionDataLinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
        
        public bool TargetPointSpecified {
            get {
                return ((object)(this.targetPointField) != null);
            }
        }
        
        public bool GPSQCInfoLevel1Specified {
            get {
                return ((object)(this.gPSQCInfoLevel1Field) != null);
            }
        }
        
        public bool GPSQCInfoLevel2Specified {
            get {
                return ((object)(this.gPSQCInfoLevel2Field) != null);
            }
        }
        
        public bool ItemsSpecified {
            get {
                return ((object)(this.itemsField) != null);
            }
        }
        
        public bool setupID_ASpecified {
            get {
                return ((object)(this.setupID_AField) != null);
            }
        }
        
        public bool setupID_BSpecified {
            get {
                return ((object)(this.setupID_BField) != null);
            }
        }
        
        public bool setIDSpecified {
            get {
                return ((object)(this.setIDField) != null);
            }
        }
        
        public bool solutionDataLinkSpecified {
            get {
                return ((object)(this.solutionDataLinkField) != null);
            }
        }
        
        public bool coordGeomRefsSpecified {
            get {
                return ((object)(this.coordGeomRefsField) != null);
            }
        }
    }
}
