namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class LaserSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private string stationNameField;
        
        private double instrumentHeightField;
        
        private bool instrumentHeightFieldSpecified;
        
        private string laserDetailsIDField;
        
        private double magDeclinationField;
        
        private bool magDeclinationFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHeightSpecified {
            get {
                return this.instrumentHeightFieldSpecified;
            }
            set {
                this.instrumentHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string laserDetailsID {
            get {
                return this.laserDetailsIDField;
            }
            set {
                this.laserDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double magDeclination {
            get {
                return this.magDeclinationField;
            }
            set {
                this.magDeclinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magDeclinationSpecified {
            get {
                return this.magDeclinationFieldSpecified;
            }
            set {
                this.magDeclinationFieldSpecified = value;
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(itemsField, null);
            }
        }

        public bool idSpecified
        {
            get
            {
                return !object.Equals(idField, null);
            }
        }

        public bool stationNameSpecified
        {
            get
            {
                return !object.Equals(stationNameField, null);
            }
        }

        public bool laserDetailsIDSpecified
        {
            get
            {
                return !object.Equals(laserDetailsIDField, null);
            }
        }
    }
}
