namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Cant {
        
        private object[] itemsField;
        
        private Feature[] featureField;
        
        private string nameField;
        
        private string descField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private double equilibriumConstantField;
        
        private bool equilibriumConstantFieldSpecified;
        
        private double appliedCantConstantField;
        
        private bool appliedCantConstantFieldSpecified;
        
        private double gaugeField;
        
        private string rotationPointField;
        
        [System.Xml.Serialization.XmlElementAttribute("CantStation", typeof(CantStation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SpeedStation", typeof(SpeedStation), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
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
        public double equilibriumConstant {
            get {
                return this.equilibriumConstantField;
            }
            set {
                this.equilibriumConstantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equilibriumConstantSpecified {
            get {
                return this.equilibriumConstantFieldSpecified;
            }
            set {
                this.equilibriumConstantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double appliedCantConstant {
            get {
                return this.appliedCantConstantField;
            }
            set {
                this.appliedCantConstantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool appliedCantConstantSpecified {
            get {
                return this.appliedCantConstantFieldSpecified;
            }
            set {
                this.appliedCantConstantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double gauge {
            get {
                return this.gaugeField;
            }
            set {
                this.gaugeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rotationPoint {
            get {
                return this.rotationPointField;
            }
            set {
                this.rotationPointField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
        
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        public bool gaugeSpecified {
            get {
                return !object.Equals(this.gaugeField, null);
            }
        }
        
        public bool rotationPointSpecified {
            get {
                return !object.Equals(this.rotationPointField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class CantStation {
        
        private double stationField;
        
        private double equilibriumCantField;
        
        private bool equilibriumCantFieldSpecified;
        
        private double appliedCantField;
        
        private double cantDeficiencyField;
        
        private bool cantDeficiencyFieldSpecified;
        
        private double cantExcessField;
        
        private bool cantExcessFieldSpecified;
        
        private double rateOfChangeOfAppliedCantOverTimeField;
        
        private bool rateOfChangeOfAppliedCantOverTimeFieldSpecified;
        
        private double rateOfChangeOfAppliedCantOverLengthField;
        
        private bool rateOfChangeOfAppliedCantOverLengthFieldSpecified;
        
        private double rateOfChangeOfCantDeficiencyOverTimeField;
        
        private bool rateOfChangeOfCantDeficiencyOverTimeFieldSpecified;
        
        private double cantGradientField;
        
        private bool cantGradientFieldSpecified;
        
        private double speedField;
        
        private bool speedFieldSpecified;
        
        private spiralType transitionTypeField;
        
        private bool transitionTypeFieldSpecified;
        
        private clockwise curvatureField;
        
        private bool adverseField;
        
        private bool adverseFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double equilibriumCant {
            get {
                return this.equilibriumCantField;
            }
            set {
                this.equilibriumCantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equilibriumCantSpecified {
            get {
                return this.equilibriumCantFieldSpecified;
            }
            set {
                this.equilibriumCantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double appliedCant {
            get {
                return this.appliedCantField;
            }
            set {
                this.appliedCantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cantDeficiency {
            get {
                return this.cantDeficiencyField;
            }
            set {
                this.cantDeficiencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantDeficiencySpecified {
            get {
                return this.cantDeficiencyFieldSpecified;
            }
            set {
                this.cantDeficiencyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cantExcess {
            get {
                return this.cantExcessField;
            }
            set {
                this.cantExcessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantExcessSpecified {
            get {
                return this.cantExcessFieldSpecified;
            }
            set {
                this.cantExcessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rateOfChangeOfAppliedCantOverTime {
            get {
                return this.rateOfChangeOfAppliedCantOverTimeField;
            }
            set {
                this.rateOfChangeOfAppliedCantOverTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rateOfChangeOfAppliedCantOverTimeSpecified {
            get {
                return this.rateOfChangeOfAppliedCantOverTimeFieldSpecified;
            }
            set {
                this.rateOfChangeOfAppliedCantOverTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rateOfChangeOfAppliedCantOverLength {
            get {
                return this.rateOfChangeOfAppliedCantOverLengthField;
            }
            set {
                this.rateOfChangeOfAppliedCantOverLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rateOfChangeOfAppliedCantOverLengthSpecified {
            get {
                return this.rateOfChangeOfAppliedCantOverLengthFieldSpecified;
            }
            set {
                this.rateOfChangeOfAppliedCantOverLengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rateOfChangeOfCantDeficiencyOverTime {
            get {
                return this.rateOfChangeOfCantDeficiencyOverTimeField;
            }
            set {
                this.rateOfChangeOfCantDeficiencyOverTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rateOfChangeOfCantDeficiencyOverTimeSpecified {
            get {
                return this.rateOfChangeOfCantDeficiencyOverTimeFieldSpecified;
            }
            set {
                this.rateOfChangeOfCantDeficiencyOverTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cantGradient {
            get {
                return this.cantGradientField;
            }
            set {
                this.cantGradientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantGradientSpecified {
            get {
                return this.cantGradientFieldSpecified;
            }
            set {
                this.cantGradientFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified {
            get {
                return this.speedFieldSpecified;
            }
            set {
                this.speedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public spiralType transitionType {
            get {
                return this.transitionTypeField;
            }
            set {
                this.transitionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transitionTypeSpecified {
            get {
                return this.transitionTypeFieldSpecified;
            }
            set {
                this.transitionTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise curvature {
            get {
                return this.curvatureField;
            }
            set {
                this.curvatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool adverse {
            get {
                return this.adverseField;
            }
            set {
                this.adverseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adverseSpecified {
            get {
                return this.adverseFieldSpecified;
            }
            set {
                this.adverseFieldSpecified = value;
            }
        }
        
        public bool stationSpecified {
            get {
                return !object.Equals(this.stationField, null);
            }
        }
        
        public bool appliedCantSpecified {
            get {
                return !object.Equals(this.appliedCantField, null);
            }
        }
        
        public bool curvatureSpecified {
            get {
                return !object.Equals(this.curvatureField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class SpeedStation {
        
        private double stationField;
        
        private double speedField;
        
        private bool speedFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified {
            get {
                return this.speedFieldSpecified;
            }
            set {
                this.speedFieldSpecified = value;
            }
        }
        
        public bool stationSpecified {
            get {
                return !object.Equals(this.stationField, null);
            }
        }
    }
}
