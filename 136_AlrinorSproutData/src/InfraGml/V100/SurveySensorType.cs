namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericAngleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TpsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericDistanceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CameraType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GNSSType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LevelType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LaserScannerType))]
    [System.Xml.Serialization.XmlRootAttribute("SurveySensor", Namespace="http://www.opengis.net/infragml/equipment/1.0", IsNullable=false)]
    public class SurveySensorType : FeatureType {
        
        private SurveySensorTypmiviLorSensorID surveySensorIDField;
        
        private Alrinor.Sprout.Data.Gml.V321.ReferenceType typeField;
        
        private string manufactureField;
        
        private string modelField;
        
        private string serialIDField;
        
        private string softwareVersionField;
        
        public SurveySensorType() {
            this.typeField = new Alrinor.Sprout.Data.Gml.V321.ReferenceType();
            this.surveySensorIDField = new SurveySensorTypmiviLorSensorID();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SurveySensorTypmiviLorSensorID surveySensorID {
            get {
                return this.surveySensorIDField;
            }
            set {
                this.surveySensorIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.ReferenceType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string manufacture {
            get {
                return this.manufactureField;
            }
            set {
                this.manufactureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string serialID {
            get {
                return this.serialIDField;
            }
            set {
                this.serialIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string softwareVersion {
            get {
                return this.softwareVersionField;
            }
            set {
                this.softwareVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/equipment/1.0")]
    public class SurveySensorTypmiviLorSensorID {
        
        private IDType idField;
        
        public SurveySensorTypmiviLorSensorID() {
            this.idField = new IDType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IDType ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
