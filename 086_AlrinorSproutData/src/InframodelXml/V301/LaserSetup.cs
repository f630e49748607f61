namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class LaserSetup {
        private object[] itemsField;
        private string idField;
        private string stationNameField;
        private double instrumentHeightField;
        private bool instrumentHeightFieldSpecified;
        private string laserDetailsIDField;
        private double magDeclinationField;
        private bool magDeclinationFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight {
            get {
                return this.instrumentHeightField;
            }
            set {
                this.instrumentHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHeightSpecified {
            get {
                return this.instrumentHeightFieldSpecified;
            }
            set {
                this.instrumentHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string laserDetailsID {
            get {
                return this.laserDetailsIDField;
            }
            set {
                this.laserDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double magDeclination {
            get {
                return this.magDeclinationField;
            }
            set {
                this.magDeclinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magDeclinationSpecified {
            get {
                return this.magDeclinationFieldSpecified;
            }
            set {
                this.magDeclinationFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool idSpecified {
            get {
                return !object.Equals(this.idField, null);
            }
        }
        
        public bool stationNameSpecified {
            get {
                return !object.Equals(this.stationNameField, null);
            }
        }
        
        public bool laserDetailsIDSpecified {
            get {
                return !object.Equals(this.laserDetailsIDField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class SurveyMonument {
        
        private FeatureType[] featureField;
        
        private string mntRefField;
        
        private string purposeField;
        
        private string stateField;
        
        private string adoptedSurveyField;
        
        private string disturbedMonumentField;
        
        private System.DateTime disturbedDateField;
        
        private bool disturbedDateFieldSpecified;
        
        private string disturbedAnnotationField;
        
        private string replacedMonumentField;
        
        private System.DateTime replacedDateField;
        
        private bool replacedDateFieldSpecified;
        
        private string replacedAnnotationField;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mntRef {
            get {
                return this.mntRefField;
            }
            set {
                this.mntRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedSurvey {
            get {
                return this.adoptedSurveyField;
            }
            set {
                this.adoptedSurveyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disturbedMonument {
            get {
                return this.disturbedMonumentField;
            }
            set {
                this.disturbedMonumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime disturbedDate {
            get {
                return this.disturbedDateField;
            }
            set {
                this.disturbedDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disturbedDateSpecified {
            get {
                return this.disturbedDateFieldSpecified;
            }
            set {
                this.disturbedDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disturbedAnnotation {
            get {
                return this.disturbedAnnotationField;
            }
            set {
                this.disturbedAnnotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string replacedMonument {
            get {
                return this.replacedMonumentField;
            }
            set {
                this.replacedMonumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime replacedDate {
            get {
                return this.replacedDateField;
            }
            set {
                this.replacedDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replacedDateSpecified {
            get {
                return this.replacedDateFieldSpecified;
            }
            set {
                this.replacedDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string replacedAnnotation {
            get {
                return this.replacedAnnotationField;
            }
            set {
                this.replacedAnnotationField = value;
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
        
        public bool mntRefSpecified {
            get {
                return !object.Equals(this.mntRefField, null);
            }
        }
        
        public bool purposeSpecified {
            get {
                return !object.Equals(this.purposeField, null);
            }
        }
        
        public bool stateSpecified {
            get {
                return !object.Equals(this.stateField, null);
            }
        }
        
        public bool adoptedSurveySpecified {
            get {
                return !object.Equals(this.adoptedSurveyField, null);
            }
        }
        
        public bool disturbedMonumentSpecified {
            get {
                return !object.Equals(this.disturbedMonumentField, null);
            }
        }
        
        public bool disturbedAnnotationSpecified {
            get {
                return !object.Equals(this.disturbedAnnotationField, null);
            }
        }
        
        public bool replacedMonumentSpecified {
            get {
                return !object.Equals(this.replacedMonumentField, null);
            }
        }
        
        public bool replacedAnnotationSpecified {
            get {
                return !object.Equals(this.replacedAnnotationField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class Pnts {
        
        private P[] pField;
        
        [System.Xml.Serialization.XmlElementAttribute("P", Order=0)]
        public P[] P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }
        
        public bool PSpecified {
            get {
                return !object.Equals(this.pField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class AlignPI {
        private object[] itemsField;
        [System.Xml.Serialization.XmlElementAttribute("ConnSpiral", typeof(ConnSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve1", typeof(Curve1), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve2", typeof(Curve2), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InSpiral", typeof(InSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("OutSpiral", typeof(OutSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Station", typeof(double), Order=0)]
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
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
