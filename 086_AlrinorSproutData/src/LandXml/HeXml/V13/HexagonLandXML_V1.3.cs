namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection {
        
        private double falseEField;
        
        private double falseNField;
        
        private double lambda0Field;
        
        private double phi0Field;
        
        private double zoneWidthField;
        
        private double scale0Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE {
            get {
                return this.falseEField;
            }
            set {
                this.falseEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN {
            get {
                return this.falseNField;
            }
            set {
                this.falseNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0 {
            get {
                return this.lambda0Field;
            }
            set {
                this.lambda0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0 {
            get {
                return this.phi0Field;
            }
            set {
                this.phi0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zoneWidth {
            get {
                return this.zoneWidthField;
            }
            set {
                this.zoneWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0 {
            get {
                return this.scale0Field;
            }
            set {
                this.scale0Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectionUTMProjection {
        
        private HemisphereType hemisphereField;
        
        private string zoneNumberField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HemisphereType hemisphere {
            get {
                return this.hemisphereField;
            }
            set {
                this.hemisphereField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string zoneNumber {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation {
        
        private Helmert2DTransformationType helmert2DTransformationField;
        
        private Approx1DTransformationType approx1DTransformationField;

        public HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation() {
            this.helmert2DTransformationField = new Helmert2DTransformationType();
            this.approx1DTransformationField = new Approx1DTransformationType();
        }
        
        public Helmert2DTransformationType Helmert2DTransformation {
            get {
                return this.helmert2DTransformationField;
            }
            set {
                this.helmert2DTransformationField = value;
            }
        }
        
        public Approx1DTransformationType Approx1DTransformation {
            get {
                return this.approx1DTransformationField;
            }
            set {
                this.approx1DTransformationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemCsCsModel {
        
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLPoint : CoordinateType {
        
        private HexagonLandXMLPointPointCode pointCodeField;
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;
        
        private HexagonLandXMLPointAnnotations annotationsField;
        
        private string uniqueIDField;
        
        private PointClassType classField;
        
        private System.Nullable<SubClassType> subclassField;
        
        private string lineworkFlagField;

        public HexagonLandXMLPointPointCode PointCode {
            get {
                return this.pointCodeField;
            }
            set {
                this.pointCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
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
                if ((this.subclassField.HasValue == true)) {
                    return this.subclassField.Value;
                }
                else {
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
                if ((value == false)) {
                    this.subclassField = new System.Nullable<SubClassType>();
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
}
