using System.Xml.Serialization;
using System;
namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Curve {
        
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        private clockwise rotField;
        
        private double chordField;
        
        private curveType crvTypeField;
        
        private bool crvTypeFieldSpecified;
        
        private double deltaField;
        
        private bool deltaFieldSpecified;
        
        private string descField;
        
        private double dirEndField;

        private bool dirEndFieldSpecified;

        private double dirStartField;
        
        private bool dirStartFieldSpecified;
        
        private double externalField;
        
        private bool externalFieldSpecified;
        
        private double lengthField;

        private double midOrdField;

        private bool midOrdFieldSpecified;

        private string nameField;

        private double radiusField;

        private double staStartField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private double tangentField;
        
        private bool tangentFieldSpecified;
        
        private string oIDField;

        private string noteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Center", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsElementNameSpecified {
            get {
                return !object.Equals(this.itemsElementNameField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise rot {
            get {
                return this.rotField;
            }
            set {
                this.rotField = value;
            }
        }
        
        /// <remarks/>
        public bool rotSpecified {
            get {
                return !object.Equals(this.rotField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double chord {
            get {
                return this.chordField;
            }
            set {
                this.chordField = value;
            }
        }
        
        /// <remarks/>
        public bool chordSpecified {
            get {
                return !object.Equals(this.chordField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public curveType crvType {
            get {
                return this.crvTypeField;
            }
            set {
                this.crvTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool crvTypeSpecified {
            get {
                return this.crvTypeFieldSpecified;
            }
            set {
                this.crvTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSpecified {
            get {
                return this.deltaFieldSpecified;
            }
            set {
                this.deltaFieldSpecified = value;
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
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dirEnd {
            get {
                return this.dirEndField;
            }
            set {
                this.dirEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dirEndSpecified {
            get {
                return this.dirEndFieldSpecified;
            }
            set {
                this.dirEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dirStart {
            get {
                return this.dirStartField;
            }
            set {
                this.dirStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dirStartSpecified {
            get {
                return this.dirStartFieldSpecified;
            }
            set {
                this.dirStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double external {
            get {
                return this.externalField;
            }
            set {
                this.externalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool externalSpecified {
            get {
                return this.externalFieldSpecified;
            }
            set {
                this.externalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        public bool lengthSpecified {
            get {
                return !object.Equals(this.lengthField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double midOrd {
            get {
                return this.midOrdField;
            }
            set {
                this.midOrdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool midOrdSpecified {
            get {
                return this.midOrdFieldSpecified;
            }
            set {
                this.midOrdFieldSpecified = value;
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
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        /// <remarks/>
        public bool radiusSpecified {
            get {
                return !object.Equals(this.radiusField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        /// <remarks/>
        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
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
        public double tangent {
            get {
                return this.tangentField;
            }
            set {
                this.tangentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tangentSpecified {
            get {
                return this.tangentFieldSpecified;
            }
            set {
                this.tangentFieldSpecified = value;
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
        public bool oIDSpecified {
            get {
                return !object.Equals(this.oIDField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        /// <remarks/>
        public bool noteSpecified {
            get {
                return !object.Equals(this.noteField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Curve2 {
        
        private Curve curveField;
        
        public Curve2() {
            this.curveField = new Curve();
        }
        
        /// <remarks/>
        public Curve Curve {
            get {
                return this.curveField;
            }
            set {
                this.curveField = value;
            }
        }
        
        /// <remarks/>
        public bool CurveSpecified {
            get {
                return this.curveField != null;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class InSpiral {
        
        private Spiral spiralField;
        
        public InSpiral() {
            this.spiralField = new Spiral();
        }
        
        /// <remarks/>
        public Spiral Spiral {
            get {
                return this.spiralField;
            }
            set {
                this.spiralField = value;
            }
        }
        
        /// <remarks/>
        public bool SpiralSpecified {
            get {
                return this.spiralField != null;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class OutSpiral {
        
        private Spiral spiralField;
        
        public OutSpiral() {
            this.spiralField = new Spiral();
        }
        
        /// <remarks/>
        public Spiral Spiral {
            get {
                return this.spiralField;
            }
            set {
                this.spiralField = value;
            }
        }
        
        /// <remarks/>
        public bool SpiralSpecified {
            get {
                return this.spiralField != null;
            }
        }
    }
}
