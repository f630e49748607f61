namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public partial class ZoneCrossSectStructure {
        
        private string pntList2DField;
        
        private Feature[] featureField;
        
        private string nameField;
        
        private string innerConnectPntField;
        
        private string outerConnectPntField;
        
        private zoneOffsetType offsetModeField;
        
        private double startOffsetField;
        
        private double startOffsetElevField;
        
        private double endOffsetField;
        
        private double endOffsetElevField;
        
        private zoneTransitionType transitionField;
        
        private zonePlacementType placementField;
        
        private string catalogReferenceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PntList2D {
            get {
                return this.pntList2DField;
            }
            set {
                this.pntList2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string innerConnectPnt {
            get {
                return this.innerConnectPntField;
            }
            set {
                this.innerConnectPntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string outerConnectPnt {
            get {
                return this.outerConnectPntField;
            }
            set {
                this.outerConnectPntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(zoneOffsetType.zone)]
        public zoneOffsetType offsetMode {
            get {
                return this.offsetModeField;
            }
            set {
                this.offsetModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double startOffset {
            get {
                return this.startOffsetField;
            }
            set {
                this.startOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double startOffsetElev {
            get {
                return this.startOffsetElevField;
            }
            set {
                this.startOffsetElevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double endOffset {
            get {
                return this.endOffsetField;
            }
            set {
                this.endOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double endOffsetElev {
            get {
                return this.endOffsetElevField;
            }
            set {
                this.endOffsetElevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(zoneTransitionType.parallel)]
        public zoneTransitionType transition {
            get {
                return this.transitionField;
            }
            set {
                this.transitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(zonePlacementType.dependent)]
        public zonePlacementType placement {
            get {
                return this.placementField;
            }
            set {
                this.placementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string catalogReference {
            get {
                return this.catalogReferenceField;
            }
            set {
                this.catalogReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PntList2DSpecified {
            get {
                return !object.Equals(this.pntList2DField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool innerConnectPntSpecified {
            get {
                return !object.Equals(this.innerConnectPntField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outerConnectPntSpecified {
            get {
                return !object.Equals(this.outerConnectPntField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetModeSpecified {
            get {
                return !object.Equals(this.offsetModeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startOffsetSpecified {
            get {
                return !object.Equals(this.startOffsetField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startOffsetElevSpecified {
            get {
                return !object.Equals(this.startOffsetElevField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endOffsetSpecified {
            get {
                return !object.Equals(this.endOffsetField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endOffsetElevSpecified {
            get {
                return !object.Equals(this.endOffsetElevField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transitionSpecified {
            get {
                return !object.Equals(this.transitionField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool placementSpecified {
            get {
                return !object.Equals(this.placementField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool catalogReferenceSpecified {
            get {
                return !object.Equals(this.catalogReferenceField, null);
            }
        }
    }
}
