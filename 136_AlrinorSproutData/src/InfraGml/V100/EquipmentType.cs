namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Equipment", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class EquipmentType : FeatureType {
        
        private string serialIDField;
        
        private string dataCollectorField;
        
        private string controlSoftwareField;
        
        private string softwareVersionField;
        
        private EquipmentTypmiviLorSensor[] surveySensorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string serialID {
            get {
                return this.serialIDField;
            }
            set {
                this.serialIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string dataCollector {
            get {
                return this.dataCollectorField;
            }
            set {
                this.dataCollectorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string controlSoftware {
            get {
                return this.controlSoftwareField;
            }
            set {
                this.controlSoftwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string softwareVersion {
            get {
                return this.softwareVersionField;
            }
            set {
                this.softwareVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("surveySensor", Order=4)]
        public EquipmentTypmiviLorSensor[] surveySensor {
            get {
                return this.surveySensorField;
            }
            set {
                this.surveySensorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    public class EquipmentTypmiviLorSensor : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType {
        
        private SurveySensorType itemField;
        
        private string nilReasonField;
        
        private string remoteSchemaField;
        
        public EquipmentTypmiviLorSensor() {
            this.itemField = new SurveySensorType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Camera", typeof(CameraType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GenericAngle", typeof(GenericAngleType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GenericDistance", typeof(GenericDistanceType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GNSS", typeof(GNSSType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Level", typeof(LevelType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LaserScanner", typeof(LaserScannerType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SurveySensor", typeof(SurveySensorType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Tps", typeof(TpsType), Order=0)]
        public SurveySensorType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.opengis.net/gml/3.2", DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
    }
}
