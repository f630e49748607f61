namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class ObservationGroup {
        
        private PointType targetPointField;
        
        private object[] itemsField;
        
        private string idField;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string setIDField;
        
        private string[] coordGeomRefsField;
        
        private string alignRefField;
        
        private string alignStationNameField;
        
        private double alignOffsetField;
        
        private bool alignOffsetFieldSpecified;
        
        public ObservationGroup() {
            this.targetPointField = null;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RedVerticalObservation", typeof(RedVerticalObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ReducedArcObservation", typeof(ReducedArcObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ReducedObservation", typeof(ReducedObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RedHorizontalPosition", typeof(RedHorizontalPosition), Order=1)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignRef {
            get {
                return this.alignRefField;
            }
            set {
                this.alignRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignStationName {
            get {
                return this.alignStationNameField;
            }
            set {
                this.alignStationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alignOffset {
            get {
                return this.alignOffsetField;
            }
            set {
                this.alignOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alignOffsetSpecified {
            get {
                return this.alignOffsetFieldSpecified;
            }
            set {
                this.alignOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool TargetPointSpecified {
            get {
                return !object.Equals(this.targetPointField, null);
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        /// <remarks/>
        public bool idSpecified {
            get {
                return !object.Equals(this.idField, null);
            }
        }
        
        /// <remarks/>
        public bool setupIDSpecified {
            get {
                return !object.Equals(this.setupIDField, null);
            }
        }
        
        /// <remarks/>
        public bool targetSetupIDSpecified {
            get {
                return !object.Equals(this.targetSetupIDField, null);
            }
        }
        
        /// <remarks/>
        public bool setIDSpecified {
            get {
                return !object.Equals(this.setIDField, null);
            }
        }
        
        /// <remarks/>
        public bool coordGeomRefsSpecified {
            get {
                return !object.Equals(this.coordGeomRefsField, null);
            }
        }
        
        /// <remarks/>
        public bool alignRefSpecified {
            get {
                return !object.Equals(this.alignRefField, null);
            }
        }
        
        /// <remarks/>
        public bool alignStationNameSpecified {
            get {
                return !object.Equals(this.alignStationNameField, null);
            }
        }
    }
}
