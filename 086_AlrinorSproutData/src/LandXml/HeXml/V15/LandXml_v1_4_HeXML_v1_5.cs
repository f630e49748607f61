namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using V12 = Alrinor.Sprout.Data.LandXml.V12;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectionUTMProjection {
        private HemisphereType hemisphereField;
        private string zoneNumberField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HemisphereType hemisphere
        {
            get {
                return this.hemisphereField;
            }
            set {
                this.hemisphereField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string zoneNumber
        {
            get {
                return this.zoneNumberField;
            }
            set {
                this.zoneNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectedTransformation {
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hybrid3DTransformationField;
        private string nameField;

        public HexagonLandXMLCoordinateSystemProjectedTransformation() {
            this.hybrid3DTransformationField = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation();
        }
        
        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation Hybrid3DTransformation {
            get {
                return this.hybrid3DTransformationField;
            }
            set {
                this.hybrid3DTransformationField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation {
        private Helmert2DTransformationType helmert2DTransformationField;
        private Approx1DTransformationType approx1DTransformationField;

        public Helmert2DTransformationType Helmert2DTransformation {
            get {
                return this.helmert2DTransformationField;
            }
            set {
                helmert2DTransformationField = value;
            }
        }

        public Approx1DTransformationType Approx1DTransformation {
            get {
                return this.approx1DTransformationField;
            }
            set {
                approx1DTransformationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemGeoidModel {
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        private string nameField;
        private GeodeticDatumKindType geodeticDatumKindField;
        private CoordinateKindType coordinateSystemKindField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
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
        public GeodeticDatumKindType geodeticDatumKind {
            get {
                return this.geodeticDatumKindField;
            }
            set {
                this.geodeticDatumKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType coordinateSystemKind {
            get {
                return this.coordinateSystemKindField;
            }
            set {
                this.coordinateSystemKindField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemCsCsModel {
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        private string nameField;
        private CscsModelKindType csCsModelKindField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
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
        public CscsModelKindType csCsModelKind {
            get {
                return this.csCsModelKindField;
            }
            set {
                this.csCsModelKindField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLPoint : CoordinateType {
        private HexagonLandXMLPointPointCode pointCodeField;
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;
        private HexagonLandXMLPointAnnotations annotationsField;
        private HexagonLandXMLPointPointQuality pointQualityField;
        private string uniqueIDField;
        private PointClassType classField;
        private System.Nullable<SubClassType> subclassField;
        private string lineworkFlagField;

        public HexagonLandXMLPoint() {
            this.pointCodeField = new HexagonLandXMLPointPointCode();
            this.annotationsField = new HexagonLandXMLPointAnnotations();
            this.pointQualityField = new HexagonLandXMLPointPointQuality();
        }
        
        public HexagonLandXMLPointPointCode PointCode {
            get {
                return this.pointCodeField;
            }
            set {
                this.pointCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages {
            get {
                return this.onboardImagesField;
            }
            set {
                this.onboardImagesField = value;
            }
        }
        
        public HexagonLandXMLPointAnnotations Annotations {
            get {
                return this.annotationsField;
            }
            set {
                this.annotationsField = value;
            }
        }
        
        public HexagonLandXMLPointPointQuality PointQuality {
            get {
                return this.pointQualityField;
            }
            set {
                this.pointQualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PointClassType @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SubClassType subclass {
            get {
                if (this.subclassField.HasValue)
                {
                    return this.subclassField.Value;
                }
                else
                {
                    return SubClassType.none;
                }
            }
            set {
                this.subclassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subclassSpecified {
            get {
                return this.subclassField.HasValue;
            }
            set {
                if (value == false)
                {
                    this.subclassField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineworkFlag {
            get {
                return this.lineworkFlagField;
            }
            set {
                this.lineworkFlagField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLPointPointCode {
        private AttributeType[] attributeField;
        private string codeField;
        private string codeDescField;
        private string codeInformationField;
        private string colorField;
        private string codeGroupField;
        private System.Nullable<CodeLineworkType> codeLineworkField;
        
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public AttributeType[] Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc {
            get {
                return this.codeDescField;
            }
            set {
                this.codeDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeInformation {
            get {
                return this.codeInformationField;
            }
            set {
                this.codeInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup {
            get {
                return this.codeGroupField;
            }
            set {
                this.codeGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CodeLineworkType codeLinework {
            get {
                if ((this.codeLineworkField.HasValue == true))
                {
                    return this.codeLineworkField.Value;
                }
                else
                {
                    return CodeLineworkType.none;
                }
            }
            set {
                this.codeLineworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeLineworkSpecified {
            get {
                return this.codeLineworkField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.codeLineworkField = null;
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLPointAnnotations {
        private string annotation1Field;
        private string annotation2Field;
        private string annotation3Field;
        private string annotation4Field;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation1 {
            get {
                return this.annotation1Field;
            }
            set {
                this.annotation1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation2 {
            get {
                return this.annotation2Field;
            }
            set {
                this.annotation2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string annotation3 {
            get {
                return this.annotation3Field;
            }
            set {
                this.annotation3Field = value;
            }
        }
        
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
