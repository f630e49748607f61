namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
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

        [XmlElement("TargetSetup", typeof(TargetSetup), Order=0)]
        [XmlElement("Feature", typeof(Feature), Order=0)]
        [XmlElement("FieldNote", typeof(FieldNote), Order=0)]
        [XmlElement("GPSPosition", typeof(GPSPosition), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
        
        [XmlAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public bool idSpecified {
            get {
                return (object.Equals(this.idField, null) != true);
            }
        }
        
        [XmlAttribute()]
        public double antennaHeight {
            get {
                return this.antennaHeightField;
            }
            set {
                this.antennaHeightField = value;
            }
        }
        
        public bool antennaHeightSpecified {
            get {
                return (object.Equals(this.antennaHeightField, null) != true);
            }
        }
        
        [XmlAttribute()]
        public string stationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        
        public bool stationNameSpecified {
            get {
                return (object.Equals(this.stationNameField, null) != true);
            }
        }
        
        [XmlAttribute(DataType="IDREF")]
        public string GPSAntennaDetailsID {
            get {
                return this.gPSAntennaDetailsIDField;
            }
            set {
                this.gPSAntennaDetailsIDField = value;
            }
        }
        
        public bool GPSAntennaDetailsIDSpecified {
            get {
                return (this.gPSAntennaDetailsIDField != null);
            }
        }
        
        [XmlAttribute(DataType="IDREF")]
        public string GPSReceiverDetailsID {
            get {
                return this.gPSReceiverDetailsIDField;
            }
            set {
                this.gPSReceiverDetailsIDField = value;
            }
        }
        
        public bool GPSReceiverDetailsIDSpecified {
            get {
                return (this.gPSReceiverDetailsIDField != null);
            }
        }
        
        [XmlAttribute()]
        public string observationDataLink {
            get {
                return this.observationDataLinkField;
            }
            set {
                this.observationDataLinkField = value;
            }
        }
        
        public bool observationDataLinkSpecified {
            get {
                return (object.Equals(this.observationDataLinkField, null) != true);
            }
        }
        
        [XmlAttribute()]
        public string stationDescription {
            get {
                return this.stationDescriptionField;
            }
            set {
                this.stationDescriptionField = value;
            }
        }
        
        public bool stationDescriptionSpecified {
            get {
                return (this.stationDescriptionField != null);
            }
        }
        
        [XmlAttribute()]
        public double startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public double stopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool stopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }
    }
}
