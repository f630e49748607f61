namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class InstrumentSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private string instrumentDetailsIDField;
        
        private string stationNameField;
        
        private double instrumentHeightField;
        
        private double orientationAzimuthField;
        
        private bool orientationAzimuthFieldSpecified;
        
        private double circleAzimuthField;
        
        private bool circleAzimuthFieldSpecified;
        
        private observationStatusType statusField;
        
        private bool statusFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("ControlChecks", typeof(ControlChecks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ObservationGroup", typeof(ObservationGroup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight {
            get {
                return this.instrumentHeightField;
            }
            set {
                this.instrumentHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orientationAzimuth {
            get {
                return this.orientationAzimuthField;
            }
            set {
                this.orientationAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orientationAzimuthSpecified {
            get {
                return this.orientationAzimuthFieldSpecified;
            }
            set {
                this.orientationAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double circleAzimuth {
            get {
                return this.circleAzimuthField;
            }
            set {
                this.circleAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool circleAzimuthSpecified {
            get {
                return this.circleAzimuthFieldSpecified;
            }
            set {
                this.circleAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public observationStatusType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return ((object)(this.itemsField) != null);
            }
        }
        
        public bool idSpecified {
            get {
                return ((object)(this.idField) != null);
            }
        }
        
        public bool instrumentDetailsIDSpecified {
            get {
                return ((object)(this.instrumentDetailsIDField) != null);
            }
        }
        
        public bool stationNameSpecified {
            get {
                return ((object)(this.stationNameField) != null);
            }
        }
        
        public bool instrumentHeightSpecified {
            get {
                return ((object)(this.instrumentHeightField) != null);
            }
        }
    }
}
