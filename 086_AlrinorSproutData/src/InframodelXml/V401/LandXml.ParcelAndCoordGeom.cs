namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Parcel {
        
        private object[] itemsField;
        
        private Feature[] featureField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("LocationAddress", typeof(LocationAddress), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Title", typeof(Title), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Exclusions", typeof(Exclusions), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("VolumeGeom", typeof(VolumeGeom), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Center", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordGeom", typeof(CoordGeom), Order=0)]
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
                return null != this.itemsField;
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

        public bool FeatureSpecified {
            get {
                return null != this.featureField;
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

        public bool nameSpecified {
            get {
                return null != this.nameField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }

        public bool oIDSpecified {
            get {
                return null != this.oIDField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaSpecified {
            get {
                return this.areaFieldSpecified;
            }
            set {
                this.areaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        public bool descSpecified {
            get {
                return null != this.descField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dirClosure {
            get {
                return this.dirClosureField;
            }
            set {
                this.dirClosureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dirClosureSpecified {
            get {
                return this.dirClosureFieldSpecified;
            }
            set {
                this.dirClosureFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distClosure {
            get {
                return this.distClosureField;
            }
            set {
                this.distClosureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distClosureSpecified {
            get {
                return this.distClosureFieldSpecified;
            }
            set {
                this.distClosureFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }

        public bool ownerSpecified {
            get {
                return null != this.ownerField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parcelType {
            get {
                return this.parcelTypeField;
            }
            set {
                this.parcelTypeField = value;
            }
        }

        public bool parcelTypeSpecified {
            get {
                return null != this.parcelTypeField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setbackFront {
            get {
                return this.setbackFrontField;
            }
            set {
                this.setbackFrontField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setbackFrontSpecified {
            get {
                return this.setbackFrontFieldSpecified;
            }
            set {
                this.setbackFrontFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setbackRear {
            get {
                return this.setbackRearField;
            }
            set {
                this.setbackRearField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setbackRearSpecified {
            get {
                return this.setbackRearFieldSpecified;
            }
            set {
                this.setbackRearFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setbackSide {
            get {
                return this.setbackSideField;
            }
            set {
                this.setbackSideField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setbackSideSpecified {
            get {
                return this.setbackSideFieldSpecified;
            }
            set {
                this.setbackSideFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public parcelStateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string taxId {
            get {
                return this.taxIdField;
            }
            set {
                this.taxIdField = value;
            }
        }

        public bool taxIdSpecified {
            get {
                return null != this.taxIdField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }

        public bool classSpecified {
            get {
                return null != this.classField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOfParcel {
            get {
                return this.useOfParcelField;
            }
            set {
                this.useOfParcelField = value;
            }
        }

        public bool useOfParcelSpecified {
            get {
                return null != this.useOfParcelField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parcelFormat {
            get {
                return this.parcelFormatField;
            }
            set {
                this.parcelFormatField = value;
            }
        }

        public bool parcelFormatSpecified {
            get {
                return null != this.parcelFormatField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildingNo {
            get {
                return this.buildingNoField;
            }
            set {
                this.buildingNoField = value;
            }
        }

        public bool buildingNoSpecified {
            get {
                return null != this.buildingNoField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildingLevelNo {
            get {
                return this.buildingLevelNoField;
            }
            set {
                this.buildingLevelNoField = value;
            }
        }

        public bool buildingLevelNoSpecified {
            get {
                return null != this.buildingLevelNoField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }

        public bool volumeSpecified {
            get {
                return null != this.volumeField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pclRef {
            get {
                return this.pclRefField;
            }
            set {
                this.pclRefField = value;
            }
        }

        public bool pclRefSpecified {
            get {
                return null != this.pclRefField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lotEntitlements {
            get {
                return this.lotEntitlementsField;
            }
            set {
                this.lotEntitlementsField = value;
            }
        }

        public bool lotEntitlementsSpecified {
            get {
                return null != this.lotEntitlementsField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string liabilityApportionment {
            get {
                return this.liabilityApportionmentField;
            }
            set {
                this.liabilityApportionmentField = value;
            }
        }

        public bool liabilityApportionmentSpecified {
            get {
                return null != this.liabilityApportionmentField;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class CoordGeom {
        
        private object[] itemsField;
        
        private Feature[] featureField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private string oIDField;
        [System.Xml.Serialization.XmlElementAttribute("IrregularLine", typeof(IrregularLine), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(Line), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Spiral", typeof(Spiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Chain), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(Curve), Order=0)]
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
                return null != this.itemsField;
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

        public bool FeatureSpecified {
            get {
                return null != this.featureField;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        public bool descSpecified {
            get {
                return null != this.descField;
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
        
        public bool nameSpecified {
            get {
                return null != this.nameField;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        public bool oIDSpecified {
            get {
                return null != this.oIDField;
            }
        }
    }
}
