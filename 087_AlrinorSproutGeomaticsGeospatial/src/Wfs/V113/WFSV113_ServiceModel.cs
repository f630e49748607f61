namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113 {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.w3.org/2001/SMIL20/Language")]
    public class animateColorType : animateColorPrototype {
        
        private System.Xml.XmlElement[] itemsField;
        
        private string targetElementField;
        
        private animateTypeCalcMode calcModeField;
        
        private bool skipcontentField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public animateColorType() {
            this.calcModeField = animateTypeCalcMode.linear;
            this.skipcontentField = true;
        }
        
        [XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="IDREF")]
        public string targetElement {
            get {
                return this.targetElementField;
            }
            set {
                this.targetElementField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animateTypeCalcMode.linear)]
        public animateTypeCalcMode calcMode {
            get {
                return this.calcModeField;
            }
            set {
                this.calcModeField = value;
            }
        }
        
        [XmlAttributeAttribute("skip-content")]
        [DefaultValueAttribute(true)]
        public bool skipcontent {
            get {
                return this.skipcontentField;
            }
            set {
                this.skipcontentField = value;
            }
        }
        
        [XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool targetElementSpecified {
            get {
                return !object.Equals(this.targetElementField, null);
            }
        }
        
        public bool calcModeSpecified {
            get {
                return !object.Equals(this.calcModeField, null);
            }
        }
        
        public bool skipcontentSpecified {
            get {
                return !object.Equals(this.skipcontentField, null);
            }
        }
        
        public bool AnyAttrSpecified {
            get {
                return !object.Equals(this.anyAttrField, null);
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.w3.org/2001/SMIL20/Language")]
    public class animateType : animatePrototype {
        
        private System.Xml.XmlElement[] itemsField;
        
        private string targetElementField;
        
        private animateTypeCalcMode calcModeField;
        
        private bool skipcontentField;
        
        private System.Xml.XmlAttribute[] anyAttrField;

        public animateType() {
            this.calcModeField = animateTypeCalcMode.linear;
            this.skipcontentField = true;
        }
        
        [XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="IDREF")]
        public string targetElement {
            get {
                return this.targetElementField;
            }
            set {
                this.targetElementField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animateTypeCalcMode.linear)]
        public animateTypeCalcMode calcMode {
            get {
                return this.calcModeField;
            }
            set {
                this.calcModeField = value;
            }
        }
        
        [XmlAttributeAttribute("skip-content")]
        [DefaultValueAttribute(true)]
        public bool skipcontent {
            get {
                return this.skipcontentField;
            }
            set {
                this.skipcontentField = value;
            }
        }
        
        [XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool targetElementSpecified {
            get {
                return !object.Equals(this.targetElementField, null);
            }
        }
        
        public bool calcModeSpecified {
            get {
                return !object.Equals(this.calcModeField, null);
            }
        }
        
        public bool skipcontentSpecified {
            get {
                return !object.Equals(this.skipcontentField, null);
            }
        }
        
        public bool AnyAttrSpecified {
            get {
                return !object.Equals(this.anyAttrField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.w3.org/2001/SMIL20/Language")]
    public class animateMotionType : animateMotionPrototype {
        
        private System.Xml.XmlElement[] itemsField;
        
        private string targetElementField;
        
        private animateTypeCalcMode calcModeField;
        
        private bool skipcontentField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public animateMotionType() {
            this.calcModeField = animateTypeCalcMode.linear;
            this.skipcontentField = true;
        }
        
        [XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="IDREF")]
        public string targetElement {
            get {
                return this.targetElementField;
            }
            set {
                this.targetElementField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animateTypeCalcMode.linear)]
        public animateTypeCalcMode calcMode {
            get {
                return this.calcModeField;
            }
            set {
                this.calcModeField = value;
            }
        }
        
        [XmlAttributeAttribute("skip-content")]
        [DefaultValueAttribute(true)]
        public bool skipcontent {
            get {
                return this.skipcontentField;
            }
            set {
                this.skipcontentField = value;
            }
        }
        
        [XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool targetElementSpecified {
            get {
                return !object.Equals(this.targetElementField, null);
            }
        }
        
        public bool calcModeSpecified {
            get {
                return !object.Equals(this.calcModeField, null);
            }
        }
        
        public bool skipcontentSpecified {
            get {
                return !object.Equals(this.skipcontentField, null);
            }
        }
        
        public bool AnyAttrSpecified {
            get {
                return !object.Equals(this.anyAttrField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlIncludeAttribute(typeof(animateMotionType))]
    [XmlTypeAttribute(Namespace="http://www.w3.org/2001/SMIL20/")]
    public class animateMotionPrototype {
        
        private animatePrototypeAdditive additiveField;
        
        private animatePrototypeAccumulate accumulateField;
        
        private string fromField;
        
        private string byField;
        
        private string valuesField;
        
        private string originField;

        public animateMotionPrototype() {
            this.additiveField = animatePrototypeAdditive.replace;
            this.accumulateField = animatePrototypeAccumulate.none;
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animatePrototypeAdditive.replace)]
        public animatePrototypeAdditive additive {
            get {
                return this.additiveField;
            }
            set {
                this.additiveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animatePrototypeAccumulate.none)]
        public animatePrototypeAccumulate accumulate {
            get {
                return this.accumulateField;
            }
            set {
                this.accumulateField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string from {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string by {
            get {
                return this.byField;
            }
            set {
                this.byField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        public bool additiveSpecified {
            get {
                return !object.Equals(this.additiveField, null);
            }
        }
        
        public bool accumulateSpecified {
            get {
                return !object.Equals(this.accumulateField, null);
            }
        }
        
        public bool fromSpecified {
            get {
                return !object.Equals(this.fromField, null);
            }
        }
        
        public bool bySpecified {
            get {
                return !object.Equals(this.byField, null);
            }
        }
        
        public bool valuesSpecified {
            get {
                return !object.Equals(this.valuesField, null);
            }
        }
        
        public bool originSpecified {
            get {
                return !object.Equals(this.originField, null);
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlIncludeAttribute(typeof(animateType))]
    [XmlTypeAttribute(Namespace="http://www.w3.org/2001/SMIL20/")]
    public class animatePrototype {
        
        private string attributeNameField;
        
        private animatePrototypeAttributeType attributeTypeField;
        
        private animatePrototypeAdditive additiveField;
        
        private animatePrototypeAccumulate accumulateField;
        
        private string fromField;
        
        private string byField;
        
        private string valuesField;

        public animatePrototype() {
            this.additiveField = animatePrototypeAdditive.replace;
            this.attributeTypeField = animatePrototypeAttributeType.auto;
            this.accumulateField = animatePrototypeAccumulate.none;
        }
        
        [XmlAttributeAttribute()]
        public string attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animatePrototypeAttributeType.auto)]
        public animatePrototypeAttributeType attributeType {
            get {
                return this.attributeTypeField;
            }
            set {
                this.attributeTypeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animatePrototypeAdditive.replace)]
        public animatePrototypeAdditive additive {
            get {
                return this.additiveField;
            }
            set {
                this.additiveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(animatePrototypeAccumulate.none)]
        public animatePrototypeAccumulate accumulate {
            get {
                return this.accumulateField;
            }
            set {
                this.accumulateField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string from {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string by {
            get {
                return this.byField;
            }
            set {
                this.byField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }
        
        public bool attributeNameSpecified {
            get {
                return !object.Equals(this.attributeNameField, null);
            }
        }
        
        public bool attributeTypeSpecified {
            get {
                return !object.Equals(this.attributeTypeField, null);
            }
        }
        
        public bool additiveSpecified {
            get {
                return !object.Equals(this.additiveField, null);
            }
        }
        
        public bool accumulateSpecified {
            get {
                return !object.Equals(this.accumulateField, null);
            }
        }
        
        public bool fromSpecified {
            get {
                return !object.Equals(this.fromField, null);
            }
        }
        
        public bool bySpecified {
            get {
                return !object.Equals(this.byField, null);
            }
        }
        
        public bool valuesSpecified {
            get {
                return !object.Equals(this.valuesField, null);
            }
        }
    }
}
