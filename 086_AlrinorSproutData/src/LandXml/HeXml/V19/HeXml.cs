using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemGeoidModel {
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private string nameField;
        
        private GeodeticDatumKindType geodeticDatumKindField;
        
        private CoordinateKindType coordinateSystemKindField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 0)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef
        {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystemCsCsModel {
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private string nameField;
        
        private CscsModelKindType csCsModelKindField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLPoint : CoordinateType {
        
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

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLPointPointCode PointCode {
            get {
                return this.pointCodeField;
            }
            set {
                this.pointCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace = 
            "http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages {
            get {
                return this.onboardImagesField;
            }
            set {
                this.onboardImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLPointAnnotations Annotations {
            get {
                return this.annotationsField;
            }
            set {
                this.annotationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
                return this.subclassField;
            }
            set {
                this.subclassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subclassSpecified {
            get {
                return this.subclassFieldSpecified;
            }
            set {
                this.subclassFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool averageUsage {
            get {
                return this.averageUsageField;
            }
            set {
                this.averageUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageUsageSpecified {
            get {
                return this.averageUsageFieldSpecified;
            }
            set {
                this.averageUsageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AverageStateType averageState {
            get {
                return this.averageStateField;
            }
            set {
                this.averageStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageStateSpecified {
            get {
                return this.averageStateFieldSpecified;
            }
            set {
                this.averageStateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string applicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLPointPointCode {
        
        private AttributeType[] attributeField;
        
        private string codeField;
        
        private string codeDescField;
        
        private string codeInformationField;
        
        private string colorField;
        
        private string codeGroupField;
        
        private CodeLineworkType codeLineworkField;
        
        private bool codeLineworkFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Attribute", Order=0)]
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
                return this.codeLineworkField;
            }
            set {
                this.codeLineworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codeLineworkSpecified {
            get {
                return this.codeLineworkFieldSpecified;
            }
            set {
                this.codeLineworkFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.9", IsNullable=false)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLPointPointQuality : QualityType {
        
        private double cQ3DField;
        
        private bool cQ3DFieldSpecified;
        
        private double cQPosField;
        
        private bool cQPosFieldSpecified;
        
        private double cQHeightField;
        
        private bool cQHeightFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQ3D {
            get {
                return this.cQ3DField;
            }
            set {
                this.cQ3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQ3DSpecified {
            get {
                return this.cQ3DFieldSpecified;
            }
            set {
                this.cQ3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQPos {
            get {
                return this.cQPosField;
            }
            set {
                this.cQPosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQPosSpecified {
            get {
                return this.cQPosFieldSpecified;
            }
            set {
                this.cQPosFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CQHeight {
            get {
                return this.cQHeightField;
            }
            set {
                this.cQHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CQHeightSpecified {
            get {
                return this.cQHeightFieldSpecified;
            }
            set {
                this.cQHeightFieldSpecified = value;
            }
        }
    }
}
