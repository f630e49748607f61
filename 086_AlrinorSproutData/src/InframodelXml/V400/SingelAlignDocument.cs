namespace Alrinor.Sprout.Data.InframodelXml.V400 
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class LaserSetup {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHeightSpecified {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string laserDetailsID {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double magDeclination {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magDeclinationSpecified {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        public object[] Items {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return this.Items != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.id != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stationNameSpecified {
            get {
                return this.stationName != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laserDetailsIDSpecified {
            get {
                return this.laserDetailsID != null;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class SurveyMonument {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Feature {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified {
            get {
                return this.Feature != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mntRef {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mntRefSpecified {
            get {
                return this.mntRef != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string purpose {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purpose != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string state {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.state != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedSurvey {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adoptedSurveySpecified {
            get {
                return this.adoptedSurvey != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disturbedMonument {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disturbedMonumentSpecified {
            get {
                return this.disturbedMonument != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime disturbedDate {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disturbedDateSpecified {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disturbedAnnotation {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disturbedAnnotationSpecified {
            get {
                return this.disturbedAnnotation != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string replacedMonument {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replacedMonumentSpecified {
            get {
                return this.replacedMonument != null;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime replacedDate {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replacedDateSpecified {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string replacedAnnotation {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replacedAnnotationSpecified {
            get {
                return this.replacedAnnotation != null;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class Pnts {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("P", Order=0)]
        public P[] P {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PSpecified {
            get {
                return this.P != null;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class AlignPI {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ConnSpiral", typeof(ConnSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve1", typeof(Curve1), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("OutSpiral", typeof(OutSpiral), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Station", typeof(double), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve2", typeof(Curve2), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InSpiral", typeof(InSpiral), Order=0)]
        public object[] Items {get; set;}
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return this.Items != null;
            }
        }
    }
}
