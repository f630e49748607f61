#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public partial class LaserSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private string stationNameField;
        
        private double instrumentHeightField;

        private bool instrumentHeightFieldSpecified;

        private string laserDetailsIDField;
        
        private double magDeclinationField;

        private bool magDeclinationFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight {
            get {
                return this.instrumentHeightField;
            }
            set {
                this.instrumentHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHeightSpecified {
            get {
                return this.instrumentHeightFieldSpecified;
            }
            set {
                this.instrumentHeightFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string laserDetailsID {
            get {
                return this.laserDetailsIDField;
            }
            set {
                this.laserDetailsIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double magDeclination {
            get {
                return this.magDeclinationField;
            }
            set {
                this.magDeclinationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magDeclinationSpecified {
            get {
                return this.magDeclinationFieldSpecified;
            }
            set {
                this.magDeclinationFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }

        /// <remarks/>
        public bool idSpecified {
            get {
                return (this.idField != null);
            }
        }

        /// <remarks/>
        public bool stationNameSpecified {
            get {
                return (this.stationNameField != null);
            }
        }

        /// <remarks/>
        public bool laserDetailsIDSpecified {
            get {
                return (this.laserDetailsIDField != null);
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public partial class SurveyMonument {
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mntRef {
            get {
                return this.mntRefField;
            }
            set {
                this.mntRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedSurvey {
            get {
                return this.adoptedSurveyField;
            }
            set {
                this.adoptedSurveyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disturbedMonument {
            get {
                return this.disturbedMonumentField;
            }
            set {
                this.disturbedMonumentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime disturbedDate {
            get {
                return this.disturbedDateField;
            }
            set {
                this.disturbedDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disturbedDateSpecified {
            get {
                return this.disturbedDateFieldSpecified;
            }
            set {
                this.disturbedDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disturbedAnnotation {
            get {
                return this.disturbedAnnotationField;
            }
            set {
                this.disturbedAnnotationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string replacedMonument {
            get {
                return this.replacedMonumentField;
            }
            set {
                this.replacedMonumentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime replacedDate {
            get {
                return this.replacedDateField;
            }
            set {
                this.replacedDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replacedDateSpecified {
            get {
                return this.replacedDateFieldSpecified;
            }
            set {
                this.replacedDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string replacedAnnotation {
            get {
                return this.replacedAnnotationField;
            }
            set {
                this.replacedAnnotationField = value;
            }
        }

        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return (this.featureField != null);
            }
        }

        /// <remarks/>
        public bool mntRefSpecified {
            get {
                return (this.mntRefField != null);
            }
        }

        /// <remarks/>
        public bool purposeSpecified {
            get {
                return (this.purposeField != null);
            }
        }

        /// <remarks/>
        public bool stateSpecified {
            get {
                return (this.stateField != null);
            }
        }

        /// <remarks/>
        public bool adoptedSurveySpecified {
            get {
                return (this.adoptedSurveyField != null);
            }
        }

        /// <remarks/>
        public bool disturbedMonumentSpecified {
            get {
                return (this.disturbedMonumentField != null);
            }
        }

        /// <remarks/>
        public bool disturbedAnnotationSpecified {
            get {
                return (this.disturbedAnnotationField != null);
            }
        }

        /// <remarks/>
        public bool replacedMonumentSpecified {
            get {
                return (this.replacedMonumentField != null);
            }
        }

        /// <remarks/>
        public bool replacedAnnotationSpecified {
            get {
                return (this.replacedAnnotationField != null);
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public partial class Pnts {
        
        private P[] pField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("P", Order=0)]
        public P[] P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }

        /// <remarks/>
        public bool PSpecified {
            get {
                return (this.pField != null);
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public partial class AlignPI {
        
        private object[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Station", typeof(double), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InSpiral", typeof(InSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ConnSpiral", typeof(ConnSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve1", typeof(Curve1), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("OutSpiral", typeof(OutSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve2", typeof(Curve2), Order=0)]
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
                return (this.itemsField != null);
            }
        }
    }
}

#pragma warning restore 1591
