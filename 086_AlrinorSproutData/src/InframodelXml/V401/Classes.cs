namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Roadway {
        
        private object[] itemsField;
        
        private ItemsChoiceType3[] itemsElementNameField;
        
        private string nameField;
        
        private string[] alignmentRefsField;
        
        private string[] surfaceRefsField;
        
        private string[] gradeModelRefsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private string descField;
        
        private roadTerrainType roadTerrainField;
        
        private bool roadTerrainFieldSpecified;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        public Roadway()
        {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Speeds", typeof(Speeds), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("NoPassingZone", typeof(NoPassingZone), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Roadside", typeof(Roadside), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeature", typeof(PlanFeature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TrafficVolume", typeof(TrafficVolume), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CrashData", typeof(CrashData), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Classification", typeof(Classification), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("BridgeElement", typeof(BridgeElement), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("DecisionSightDistance", typeof(DecisionSightDistance), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Lanes", typeof(Lanes), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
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
        public string[] alignmentRefs {
            get {
                return this.alignmentRefsField;
            }
            set {
                this.alignmentRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] surfaceRefs {
            get {
                return this.surfaceRefsField;
            }
            set {
                this.surfaceRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] gradeModelRefs {
            get {
                return this.gradeModelRefsField;
            }
            set {
                this.gradeModelRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public roadTerrainType roadTerrain {
            get {
                return this.roadTerrainField;
            }
            set {
                this.roadTerrainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roadTerrainSpecified {
            get {
                return this.roadTerrainFieldSpecified;
            }
            set {
                this.roadTerrainFieldSpecified = value;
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
        
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
        
        public bool ItemsElementNameSpecified {
            get {
                return (this.itemsElementNameField != null);
            }
        }
        
        public bool nameSpecified {
            get {
                return (this.nameField != null);
            }
        }
        
        public bool alignmentRefsSpecified {
            get {
                return (this.alignmentRefsField != null);
            }
        }
        
        public bool surfaceRefsSpecified {
            get {
                return (this.surfaceRefsField != null);
            }
        }
        
        public bool gradeModelRefsSpecified {
            get {
                return (this.gradeModelRefsField != null);
            }
        }
        
        public bool descSpecified {
            get {
                return (this.descField != null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class BridgeElement {
        
        private Feature[] itemsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private bridgeProjectType projectTypeField;
        
        private bool projectTypeFieldSpecified;
        
        public BridgeElement()
        {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bridgeProjectType projectType {
            get {
                return this.projectTypeField;
            }
            set {
                this.projectTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectTypeSpecified {
            get {
                return this.projectTypeFieldSpecified;
            }
            set {
                this.projectTypeFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Classification {
        
        private Feature[] itemsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private functionalClassType functionalClassField;
        
        private bool functionalClassFieldSpecified;
        
        public Classification()
        {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public functionalClassType functionalClass {
            get {
                return this.functionalClassField;
            }
            set {
                this.functionalClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool functionalClassSpecified {
            get {
                return this.functionalClassFieldSpecified;
            }
            set {
                this.functionalClassFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class CrashData {
        
        private object[] itemsField;
        
        public CrashData()
        {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CrashHistory", typeof(CrashHistory), Order=0)]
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
    }
}
