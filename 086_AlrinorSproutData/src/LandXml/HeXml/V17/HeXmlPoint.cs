namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLPoint : CoordinateType {
        
        private HexagonLandXMLPointPointCode pointCodeField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;
        
        private HexagonLandXMLPointAnnotations annotationsField;
        
        private HexagonLandXMLPointPointQuality pointQualityField;
        
        private string uniqueIDField;
        
        private PointClassType classField;
        
        private SubClassType subclassField;
        
        private bool subclassFieldSpecified;
        
        private string lineworkFlagField;
        
        private bool averageUsageField;
        
        private bool averageUsageFieldSpecified;
        
        private AverageStateType averageStateField;
        
        private bool averageStateFieldSpecified;
        
        private string applicationNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLPointPointCode PointCode {
            get {
                return this.pointCodeField;
            }
            set {
                this.pointCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages {
            get {
                return this.onboardImagesField;
            }
            set {
                this.onboardImagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLPointAnnotations Annotations {
            get {
                return this.annotationsField;
            }
            set {
                this.annotationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HexagonLandXMLPointPointQuality PointQuality {
            get {
                return this.pointQualityField;
            }
            set {
                this.pointQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SubClassType subclass {
            get {
                return this.subclassField;
            }
            set {
                this.subclassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subclassSpecified {
            get {
                return this.subclassFieldSpecified;
            }
            set {
                this.subclassFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineworkFlag {
            get {
                return this.lineworkFlagField;
            }
            set {
                this.lineworkFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool averageUsage {
            get {
                return this.averageUsageField;
            }
            set {
                this.averageUsageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageUsageSpecified {
            get {
                return this.averageUsageFieldSpecified;
            }
            set {
                this.averageUsageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AverageStateType averageState {
            get {
                return this.averageStateField;
            }
            set {
                this.averageStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageStateSpecified {
            get {
                return this.averageStateFieldSpecified;
            }
            set {
                this.averageStateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string applicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subClassSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SubClassType subClass { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DocFileRefArray", Order=4)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRefArray { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType pointType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AveragingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Averaging { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public object Item { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool locked { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayLinework { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HexagonLandXMLPointRemark Remark { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public HexagonLandXMLPointAnnotations PointAnnotations { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLPointPointCode {
        
        private AttributeType[] attributeField;
        
        private string codeField;
        
        private string codeDescField;
        
        private string codeInformationField;
        
        private string colorField;
        
        private string codeGroupField;
        
        private CodeLineworkType codeLineworkField;
        
        private bool codeLineworkFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Attribute", Order=0)]
        public AttributeType[] Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc {
            get {
                return this.codeDescField;
            }
            set {
                this.codeDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeInformation {
            get {
                return this.codeInformationField;
            }
            set {
                this.codeInformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup {
            get {
                return this.codeGroupField;
            }
            set {
                this.codeGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CodeLineworkType codeLinework {
            get {
                return this.codeLineworkField;
            }
            set {
                this.codeLineworkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeLineworkSpecified {
            get {
                return this.codeLineworkFieldSpecified;
            }
            set {
                this.codeLineworkFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("attributes", Order=7)]
        public AttributeType[] attributes { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string style { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLPointAnnotations {
        
        private string annotation1Field;
        
        private string annotation2Field;
        
        private string annotation3Field;
        
        private string annotation4Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation1 {
            get {
                return this.annotation1Field;
            }
            set {
                this.annotation1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation2 {
            get {
                return this.annotation2Field;
            }
            set {
                this.annotation2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation3 {
            get {
                return this.annotation3Field;
            }
            set {
                this.annotation3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation4 {
            get {
                return this.annotation4Field;
            }
            set {
                this.annotation4Field = value;
            }
        }
    }
}
