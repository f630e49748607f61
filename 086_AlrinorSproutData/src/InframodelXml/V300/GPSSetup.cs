namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class GPSSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private double antennaHeightField;
        
        private string stationNameField;
        
        private string gPSAntennaDetailsIDField;
        
        private string gPSReceiverDetailsIDField;
        
        private string observationDataLinkField;
        
        private string stationDescriptionField;
        
        private double startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private double stopTimeField;
        
        private bool stopTimeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GPSPosition", typeof(GPSPosition), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double antennaHeight {
            get {
                return this.antennaHeightField;
            }
            set {
                this.antennaHeightField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string GPSAntennaDetailsID {
            get {
                return this.gPSAntennaDetailsIDField;
            }
            set {
                this.gPSAntennaDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string GPSReceiverDetailsID {
            get {
                return this.gPSReceiverDetailsIDField;
            }
            set {
                this.gPSReceiverDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string observationDataLink {
            get {
                return this.observationDataLinkField;
            }
            set {
                this.observationDataLinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationDescription {
            get {
                return this.stationDescriptionField;
            }
            set {
                this.stationDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime {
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
        public double stopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool idSpecified {
            get {
                return !object.Equals(this.idField, null);
            }
        }
        
        public bool antennaHeightSpecified {
            get {
                return !object.Equals(this.antennaHeightField, null);
            }
        }
        
        public bool stationNameSpecified {
            get {
                return !object.Equals(this.stationNameField, null);
            }
        }
        
        public bool GPSAntennaDetailsIDSpecified {
            get {
                return !object.Equals(this.gPSAntennaDetailsIDField, null);
            }
        }
        
        public bool GPSReceiverDetailsIDSpecified {
            get {
                return !object.Equals(this.gPSReceiverDetailsIDField, null);
            }
        }
        
        public bool observationDataLinkSpecified {
            get {
                return !object.Equals(this.observationDataLinkField, null);
            }
        }
        
        public bool stationDescriptionSpecified {
            get {
                return !object.Equals(this.stationDescriptionField, null);
            }
        }
    }
}
