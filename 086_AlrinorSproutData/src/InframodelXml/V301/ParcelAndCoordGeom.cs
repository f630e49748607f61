namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class Parcel {
        
        private object[] itemsField;
        
        private FeatureType[] featureField;
        
        private string nameField;
        
        private string oIDField;
        
        private double areaField;
        
        private bool areaFieldSpecified;
        
        private string descField;
        
        private double dirClosureField;
        
        private bool dirClosureFieldSpecified;
        
        private double distClosureField;
        
        private bool distClosureFieldSpecified;
        
        private string ownerField;
        
        private string parcelTypeField;
        
        private double setbackFrontField;
        
        private bool setbackFrontFieldSpecified;
        
        private double setbackRearField;
        
        private bool setbackRearFieldSpecified;
        
        private double setbackSideField;
        
        private bool setbackSideFieldSpecified;
        
        private parcelStateType stateField;
        
        private bool stateFieldSpecified;
        
        private string taxIdField;
        
        private string classField;
        
        private string useOfParcelField;
        
        private string parcelFormatField;
        
        private string buildingNoField;
        
        private string buildingLevelNoField;
        
        private string volumeField;
        
        private string pclRefField;
        
        private string lotEntitlementsField;

        private string liabilityApportionmentField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Title", typeof(Title), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordGeom", typeof(CoordGeom), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VolumeGeom", typeof(VolumeGeom), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Center", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Exclusions", typeof(Exclusions), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LocationAddress", typeof(LocationAddress), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaSpecified {
            get {
                return this.areaFieldSpecified;
            }
            set {
                this.areaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dirClosure {
            get {
                return this.dirClosureField;
            }
            set {
                this.dirClosureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dirClosureSpecified {
            get {
                return this.dirClosureFieldSpecified;
            }
            set {
                this.dirClosureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distClosure {
            get {
                return this.distClosureField;
            }
            set {
                this.distClosureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distClosureSpecified {
            get {
                return this.distClosureFieldSpecified;
            }
            set {
                this.distClosureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parcelType {
            get {
                return this.parcelTypeField;
            }
            set {
                this.parcelTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setbackFront {
            get {
                return this.setbackFrontField;
            }
            set {
                this.setbackFrontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setbackFrontSpecified {
            get {
                return this.setbackFrontFieldSpecified;
            }
            set {
                this.setbackFrontFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setbackRear {
            get {
                return this.setbackRearField;
            }
            set {
                this.setbackRearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setbackRearSpecified {
            get {
                return this.setbackRearFieldSpecified;
            }
            set {
                this.setbackRearFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setbackSide {
            get {
                return this.setbackSideField;
            }
            set {
                this.setbackSideField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setbackSideSpecified {
            get {
                return this.setbackSideFieldSpecified;
            }
            set {
                this.setbackSideFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public parcelStateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string taxId {
            get {
                return this.taxIdField;
            }
            set {
                this.taxIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOfParcel {
            get {
                return this.useOfParcelField;
            }
            set {
                this.useOfParcelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parcelFormat {
            get {
                return this.parcelFormatField;
            }
            set {
                this.parcelFormatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildingNo {
            get {
                return this.buildingNoField;
            }
            set {
                this.buildingNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildingLevelNo {
            get {
                return this.buildingLevelNoField;
            }
            set {
                this.buildingLevelNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pclRef {
            get {
                return this.pclRefField;
            }
            set {
                this.pclRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lotEntitlements {
            get {
                return this.lotEntitlementsField;
            }
            set {
                this.lotEntitlementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string liabilityApportionment {
            get {
                return this.liabilityApportionmentField;
            }
            set {
                this.liabilityApportionmentField = value;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }

        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return (this.featureField != null);
            }
        }

        /// <remarks/>
        public bool nameSpecified {
            get {
                return (this.nameField != null);
            }
        }

        /// <remarks/>
        public bool oIDSpecified {
            get {
                return (this.oIDField != null);
            }
        }
        
        /// <remarks/>
        public bool descSpecified {
            get {
                return (this.descField != null);
            }
        }
        
        /// <remarks/>
        public bool ownerSpecified {
            get {
                return (this.ownerField != null);
            }
        }
        
        /// <remarks/>
        public bool parcelTypeSpecified {
            get {
                return (this.parcelTypeField != null);
            }
        }
        
        /// <remarks/>
        public bool taxIdSpecified {
            get {
                return (this.taxIdField != null);
            }
        }
        
        /// <remarks/>
        public bool classSpecified {
            get {
                return (this.classField != null);
            }
        }
        
        /// <remarks/>
        public bool useOfParcelSpecified {
            get {
                return (this.useOfParcelField != null);
            }
        }
        
        /// <remarks/>
        public bool parcelFormatSpecified {
            get {
                return (this.parcelFormatField != null);
            }
        }
        
        /// <remarks/>
        public bool buildingNoSpecified {
            get {
                return (this.buildingNoField != null);
            }
        }
        
        /// <remarks/>
        public bool buildingLevelNoSpecified {
            get {
                return (this.buildingLevelNoField != null);
            }
        }
        
        /// <remarks/>
        public bool volumeSpecified {
            get {
                return (this.volumeField != null);
            }
        }
        
        /// <remarks/>
        public bool pclRefSpecified {
            get {
                return (this.pclRefField != null);
            }
        }
        
        /// <remarks/>
        public bool lotEntitlementsSpecified {
            get {
                return (this.lotEntitlementsField != null);
            }
        }

        /// <remarks/>
        public bool liabilityApportionmentSpecified {
            get {
                return (this.liabilityApportionmentField != null);
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class CoordGeom {
        
        private object[] itemsField;
        
        private FeatureType[] featureField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private string oIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Spiral", typeof(Spiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Chain), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IrregularLine", typeof(IrregularLine), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(Curve), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(Line), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
        
        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return (this.featureField != null);
            }
        }
        
        /// <remarks/>
        public bool descSpecified {
            get {
                return (this.descField != null);
            }
        }

        /// <remarks/>
        public bool nameSpecified {
            get {
                return (this.nameField != null);
            }
        }

        /// <remarks/>
        public bool oIDSpecified {
            get {
                return (this.oIDField != null);
            }
        }
    }
}
