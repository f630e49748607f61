namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class CgPoint : PointType {
        
        private string oIDField;
        
        private string surveyOrderField;
        
        private survPntType pntSurvField;
        
        private bool pntSurvFieldSpecified;
        
        private string zoneNumberField;
        
        private string surveyHorizontalOrderField;
        
        private string surveyVerticalOrderField;
        
        private double localUncertainityField;
        
        private bool localUncertainityFieldSpecified;
        
        private double positionalUncertainityField;
        
        private bool positionalUncertainityFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyOrder {
            get {
                return this.surveyOrderField;
            }
            set {
                this.surveyOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public survPntType pntSurv {
            get {
                return this.pntSurvField;
            }
            set {
                this.pntSurvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pntSurvSpecified {
            get {
                return this.pntSurvFieldSpecified;
            }
            set {
                this.pntSurvFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string zoneNumber {
            get {
                return this.zoneNumberField;
            }
            set {
                this.zoneNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyHorizontalOrder {
            get {
                return this.surveyHorizontalOrderField;
            }
            set {
                this.surveyHorizontalOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surveyVerticalOrder {
            get {
                return this.surveyVerticalOrderField;
            }
            set {
                this.surveyVerticalOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double localUncertainity {
            get {
                return this.localUncertainityField;
            }
            set {
                this.localUncertainityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool localUncertainitySpecified {
            get {
                return this.localUncertainityFieldSpecified;
            }
            set {
                this.localUncertainityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double positionalUncertainity {
            get {
                return this.positionalUncertainityField;
            }
            set {
                this.positionalUncertainityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool positionalUncertainitySpecified {
            get {
                return this.positionalUncertainityFieldSpecified;
            }
            set {
                this.positionalUncertainityFieldSpecified = value;
            }
        }
        
        public bool oIDSpecified {
            get {
                return !(object.Equals(this.oIDField, null));
            }
        }
        
        public bool surveyOrderSpecified {
            get {
                return !(object.Equals(this.surveyOrderField, null));
            }
        }
        
        public bool zoneNumberSpecified {
            get {
                return !(object.Equals(this.zoneNumberField, null));
            }
        }
        
        public bool surveyHorizontalOrderSpecified {
            get {
                return !(object.Equals(this.surveyHorizontalOrderField, null));
            }
        }
        
        public bool surveyVerticalOrderSpecified {
            get {
                return !(object.Equals(this.surveyVerticalOrderField, null));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class CoordinateSystem {
        
        private PointType startField;
        
        private FieldNote[] fieldNoteField;
        
        private FeatureType[] featureField;
        
        private System.Xml.XmlElement anyField;
        
        private string descField;
        
        private string nameField;
        
        private string epsgCodeField;
        
        private string ogcWktCodeField;
        
        private string horizontalDatumField;
        
        private string verticalDatumField;
        
        private string ellipsoidNameField;
        
        private string horizontalCoordinateSystemNameField;
        
        private string geocentricCoordinateSystemNameField;
        
        private string fileLocationField;
        
        private double rotationAngleField;
        
        private string datumField;
        
        private string fittedCoordinateSystemNameField;
        
        private string compoundCoordinateSystemNameField;
        
        private string localCoordinateSystemNameField;
        
        private string geographicCoordinateSystemNameField;
        
        private string projectedCoordinateSystemNameField;
        
        private string verticalCoordinateSystemNameField;
        
        public CoordinateSystem() {
            this.startField = new PointType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", Order=1)]
        public FieldNote[] FieldNote {
            get {
                return this.fieldNoteField;
            }
            set {
                this.fieldNoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=3)]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string epsgCode {
            get {
                return this.epsgCodeField;
            }
            set {
                this.epsgCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ogcWktCode {
            get {
                return this.ogcWktCodeField;
            }
            set {
                this.ogcWktCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string horizontalDatum {
            get {
                return this.horizontalDatumField;
            }
            set {
                this.horizontalDatumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string verticalDatum {
            get {
                return this.verticalDatumField;
            }
            set {
                this.verticalDatumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ellipsoidName {
            get {
                return this.ellipsoidNameField;
            }
            set {
                this.ellipsoidNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string horizontalCoordinateSystemName {
            get {
                return this.horizontalCoordinateSystemNameField;
            }
            set {
                this.horizontalCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string geocentricCoordinateSystemName {
            get {
                return this.geocentricCoordinateSystemNameField;
            }
            set {
                this.geocentricCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string fileLocation {
            get {
                return this.fileLocationField;
            }
            set {
                this.fileLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationAngle {
            get {
                return this.rotationAngleField;
            }
            set {
                this.rotationAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string datum {
            get {
                return this.datumField;
            }
            set {
                this.datumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fittedCoordinateSystemName {
            get {
                return this.fittedCoordinateSystemNameField;
            }
            set {
                this.fittedCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string compoundCoordinateSystemName {
            get {
                return this.compoundCoordinateSystemNameField;
            }
            set {
                this.compoundCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string localCoordinateSystemName {
            get {
                return this.localCoordinateSystemNameField;
            }
            set {
                this.localCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string geographicCoordinateSystemName {
            get {
                return this.geographicCoordinateSystemNameField;
            }
            set {
                this.geographicCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string projectedCoordinateSystemName {
            get {
                return this.projectedCoordinateSystemNameField;
            }
            set {
                this.projectedCoordinateSystemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string verticalCoordinateSystemName {
            get {
                return this.verticalCoordinateSystemNameField;
            }
            set {
                this.verticalCoordinateSystemNameField = value;
            }
        }
        
        public bool StartSpecified {
            get {
                return !(object.Equals(this.startField, null));
            }
        }
        
        public bool FieldNoteSpecified {
            get {
                return !(object.Equals(this.fieldNoteField, null));
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !(object.Equals(this.featureField, null));
            }
        }
        
        public bool AnySpecified {
            get {
                return !(object.Equals(this.anyField, null));
            }
        }
        
        public bool descSpecified {
            get {
                return !(object.Equals(this.descField, null));
            }
        }
        
        public bool nameSpecified {
            get {
                return !(object.Equals(this.nameField, null));
            }
        }
        
        public bool epsgCodeSpecified {
            get {
                return !(object.Equals(this.epsgCodeField, null));
            }
        }
        
        public bool ogcWktCodeSpecified {
            get {
                return !(object.Equals(this.ogcWktCodeField, null));
            }
        }
        
        public bool horizontalDatumSpecified {
            get {
                return !(object.Equals(this.horizontalDatumField, null));
            }
        }
        
        public bool verticalDatumSpecified {
            get {
                return !(object.Equals(this.verticalDatumField, null));
            }
        }
        
        public bool ellipsoidNameSpecified {
            get {
                return !(object.Equals(this.ellipsoidNameField, null));
            }
        }
        
        public bool horizontalCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.horizontalCoordinateSystemNameField, null));
            }
        }
        
        public bool geocentricCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.geocentricCoordinateSystemNameField, null));
            }
        }
        
        public bool fileLocationSpecified {
            get {
                return !(object.Equals(this.fileLocationField, null));
            }
        }
        
        public bool rotationAngleSpecified {
            get {
                return !(object.Equals(this.rotationAngleField, null));
            }
        }
        
        public bool datumSpecified {
            get {
                return !(object.Equals(this.datumField, null));
            }
        }
        
        public bool fittedCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.fittedCoordinateSystemNameField, null));
            }
        }
        
        public bool compoundCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.compoundCoordinateSystemNameField, null));
            }
        }
        
        public bool localCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.localCoordinateSystemNameField, null));
            }
        }
        
        public bool geographicCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.geographicCoordinateSystemNameField, null));
            }
        }
        
        public bool projectedCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.projectedCoordinateSystemNameField, null));
            }
        }
        
        public bool verticalCoordinateSystemNameSpecified {
            get {
                return !(object.Equals(this.verticalCoordinateSystemNameField, null));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class FeatureDictionary {
        
        private DocFileRef[] docFileRefField;
        
        private string nameField;
        
        private string versionField;
        
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=0)]
        public DocFileRef[] DocFileRef {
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
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public bool DocFileRefSpecified {
            get {
                return !(object.Equals(this.docFileRefField, null));
            }
        }
        
        public bool nameSpecified {
            get {
                return !(object.Equals(this.nameField, null));
            }
        }
        
        public bool versionSpecified {
            get {
                return !(object.Equals(this.versionField, null));
            }
        }
    }
}
