namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using Alrinor.Sprout.Data.LandXml.V12;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLAlignments {
        
        private HexagonLandXMLAlignmentsAlignment[] alignmentField;

        private HexagonLandXMLAlignmentsRRStringLineLayer[] rRStringLineLayersField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Alignment", Order=0)]
        public HexagonLandXMLAlignmentsAlignment[] Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArray(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("RRStringLineLayer", IsNullable=false)]
        public HexagonLandXMLAlignmentsRRStringLineLayer[] RRStringLineLayers {
            get {
                return this.rRStringLineLayersField;
            }
            set {
                this.rRStringLineLayersField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLParcel {
        
        private HexagonLandXMLParcelAreaCode areaCodeField;

        private DocFileRef[] onboardImagesField;

        private HexagonLandXMLParcelCoordGeom coordGeomField;

        private string nameField;

        private string areaBorderColorField;

        private bool areaBorderColorFieldSpecified;

        private string areaBorderStyleField;

        private bool areaBorderStyleFieldSpecified;

        private string areaBorderWidthField;

        private bool areaBorderWidthFieldSpecified;

        private string areaShadingStyleField;

        private bool areaShadingStyleFieldSpecified;

        private string areaShadingColorField;

        private bool areaShadingColorFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLParcelAreaCode AreaCode {
            get {
                return this.areaCodeField;
            }
            set {
                this.areaCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArray(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public DocFileRef[] OnboardImages {
            get {
                return this.onboardImagesField;
            }
            set {
                this.onboardImagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLParcelCoordGeom CoordGeom {
            get {
                return this.coordGeomField;
            }
            set {
                this.coordGeomField = value;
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
        public string areaBorderColor {
            get {
                return this.areaBorderColorField;
            }
            set {
                this.areaBorderColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderColorSpecified {
            get {
                return this.areaBorderColorFieldSpecified;
            }
            set {
                this.areaBorderColorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderStyle {
            get {
                return this.areaBorderStyleField;
            }
            set {
                this.areaBorderStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderStyleSpecified {
            get {
                return this.areaBorderStyleFieldSpecified;
            }
            set {
                this.areaBorderStyleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderWidth {
            get {
                return this.areaBorderWidthField;
            }
            set {
                this.areaBorderWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderWidthSpecified {
            get {
                return this.areaBorderWidthFieldSpecified;
            }
            set {
                this.areaBorderWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingStyle {
            get {
                return this.areaShadingStyleField;
            }
            set {
                this.areaShadingStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingStyleSpecified {
            get {
                return this.areaShadingStyleFieldSpecified;
            }
            set {
                this.areaShadingStyleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingColor {
            get {
                return this.areaShadingColorField;
            }
            set {
                this.areaShadingColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingColorSpecified {
            get {
                return this.areaShadingColorFieldSpecified;
            }
            set {
                this.areaShadingColorFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLParcelAreaCode {
        
        private AttributeType[] attributeField;

        private string codeField;

        private string codeDescField;

        private string colorField;

        private LineStyleType styleField;

        private string codeGroupField;
        
        public HexagonLandXMLParcelAreaCode() {
            this.styleField = LineStyleType.Solid;
        }
        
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
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="style")]
        [System.ComponentModel.DefaultValueAttribute(LineStyleType.Solid)]
        public LineStyleType style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLParcelCoordGeom {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BestFitCurve", typeof(HexagonLandXMLParcelCoordGeomBestFitCurve), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(HexagonLandXMLParcelCoordGeomCurve), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Spline", typeof(HexagonLandXMLParcelCoordGeomSpline), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLParcelCoordGeomBestFitCurve {
        
        private object itemField;

        private ItemChoiceType2 itemElementNameField;

        private string oIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Chain), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PntList2D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PntList3D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLParcelCoordGeomCurve {
        
        private Alrinor.Sprout.Data.LandXml.V12.PointType[] itemsField;

        private ItemsChoiceType2[] itemsElementNameField;

        private string oIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Mid", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public Alrinor.Sprout.Data.LandXml.V12.PointType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        public ItemsChoiceType2[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLParcelCoordGeomSpline {
        
        private Alrinor.Sprout.Data.LandXml.V12.Chain chainField;

        private string oIDField;

        private string methodField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.Chain Chain {
            get {
                return this.chainField;
            }
            set {
                this.chainField = value;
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
        public string method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
}
