#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class GPSQCInfoLevel1 {
        
        private GPSSolutionTypeEnum gPSSolnTypeField;
        
        private bool gPSSolnTypeFieldSpecified;
        
        private GPSSolutionFrequencyEnum gPSSolnFreqField;
        
        private bool gPSSolnFreqFieldSpecified;
        
        private string nbrSatellitesField;
        
        private double rDOPField;
        
        private bool rDOPFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get {
                return this.gPSSolnTypeField;
            }
            set {
                this.gPSSolnTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnTypeSpecified {
            get {
                return this.gPSSolnTypeFieldSpecified;
            }
            set {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get {
                return this.gPSSolnFreqField;
            }
            set {
                this.gPSSolnFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnFreqSpecified {
            get {
                return this.gPSSolnFreqFieldSpecified;
            }
            set {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string nbrSatellites {
            get {
                return this.nbrSatellitesField;
            }
            set {
                this.nbrSatellitesField = value;
            }
        }
        
        /// <remarks/>
        public bool nbrSatellitesSpecified {
            get {
                return !object.Equals(nbrSatellitesField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RDOP {
            get {
                return this.rDOPField;
            }
            set {
                this.rDOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RDOPSpecified {
            get {
                return this.rDOPFieldSpecified;
            }
            set {
                this.rDOPFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class GPSQCInfoLevel2 {
        
        private double covarianceXXField;
        
        private bool covarianceXXFieldSpecified;
        
        private double covarianceXYField;
        
        private bool covarianceXYFieldSpecified;
        
        private double covarianceXZField;
        
        private bool covarianceXZFieldSpecified;
        
        private double covarianceYYField;
        
        private bool covarianceYYFieldSpecified;
        
        private double covarianceYZField;
        
        private bool covarianceYZFieldSpecified;
        
        private double covarianceZZField;
        
        private bool covarianceZZFieldSpecified;
        
        private GPSSolutionTypeEnum gPSSolnTypeField;
        
        private bool gPSSolnTypeFieldSpecified;
        
        private GPSSolutionFrequencyEnum gPSSolnFreqField;
        
        private bool gPSSolnFreqFieldSpecified;
        
        private double rMSField;
        
        private bool rMSFieldSpecified;
        
        private double ratioField;
        
        private bool ratioFieldSpecified;
        
        private double referenceVarianceField;
        
        private bool referenceVarianceFieldSpecified;
        
        private string nbrSatellitesField;
        
        private double startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private double stopTimeField;
        
        private bool stopTimeFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXX {
            get {
                return this.covarianceXXField;
            }
            set {
                this.covarianceXXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXXSpecified {
            get {
                return this.covarianceXXFieldSpecified;
            }
            set {
                this.covarianceXXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXY {
            get {
                return this.covarianceXYField;
            }
            set {
                this.covarianceXYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXYSpecified {
            get {
                return this.covarianceXYFieldSpecified;
            }
            set {
                this.covarianceXYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXZ {
            get {
                return this.covarianceXZField;
            }
            set {
                this.covarianceXZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXZSpecified {
            get {
                return this.covarianceXZFieldSpecified;
            }
            set {
                this.covarianceXZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYY {
            get {
                return this.covarianceYYField;
            }
            set {
                this.covarianceYYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYYSpecified {
            get {
                return this.covarianceYYFieldSpecified;
            }
            set {
                this.covarianceYYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYZ {
            get {
                return this.covarianceYZField;
            }
            set {
                this.covarianceYZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYZSpecified {
            get {
                return this.covarianceYZFieldSpecified;
            }
            set {
                this.covarianceYZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceZZ {
            get {
                return this.covarianceZZField;
            }
            set {
                this.covarianceZZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceZZSpecified {
            get {
                return this.covarianceZZFieldSpecified;
            }
            set {
                this.covarianceZZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get {
                return this.gPSSolnTypeField;
            }
            set {
                this.gPSSolnTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnTypeSpecified {
            get {
                return this.gPSSolnTypeFieldSpecified;
            }
            set {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get {
                return this.gPSSolnFreqField;
            }
            set {
                this.gPSSolnFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnFreqSpecified {
            get {
                return this.gPSSolnFreqFieldSpecified;
            }
            set {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RMS {
            get {
                return this.rMSField;
            }
            set {
                this.rMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSSpecified {
            get {
                return this.rMSFieldSpecified;
            }
            set {
                this.rMSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ratio {
            get {
                return this.ratioField;
            }
            set {
                this.ratioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ratioSpecified {
            get {
                return this.ratioFieldSpecified;
            }
            set {
                this.ratioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceVariance {
            get {
                return this.referenceVarianceField;
            }
            set {
                this.referenceVarianceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceVarianceSpecified {
            get {
                return this.referenceVarianceFieldSpecified;
            }
            set {
                this.referenceVarianceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string nbrSatellites {
            get {
                return this.nbrSatellitesField;
            }
            set {
                this.nbrSatellitesField = value;
            }
        }
        
        /// <remarks/>
        public bool nbrSatellitesSpecified {
            get {
                return !object.Equals(nbrSatellitesField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class GPSSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private double antennaHeightField;
        
        private string stationNameField;
        
        private string gPSAntennaDetailsIDField;
        
        private string gPSReceiverDetailsIDField;
        
        private string observationDataLinkField;
        
        private string stationDescriptionField;
        
        private double startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private double stopTimeField;
        
        private bool stopTimeFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GPSPosition", typeof(GPSPosition), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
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
                return !object.Equals(itemsField, null);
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
        public bool idSpecified {
            get {
                return !object.Equals(idField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double antennaHeight {
            get {
                return this.antennaHeightField;
            }
            set {
                this.antennaHeightField = value;
            }
        }
        
        /// <remarks/>
        public bool antennaHeightSpecified {
            get {
                return !object.Equals(antennaHeightField, null);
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
        public bool stationNameSpecified {
            get {
                return !object.Equals(stationNameField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string GPSAntennaDetailsID {
            get {
                return this.gPSAntennaDetailsIDField;
            }
            set {
                this.gPSAntennaDetailsIDField = value;
            }
        }
        
        /// <remarks/>
        public bool GPSAntennaDetailsIDSpecified {
            get {
                return !object.Equals(gPSAntennaDetailsIDField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string GPSReceiverDetailsID {
            get {
                return this.gPSReceiverDetailsIDField;
            }
            set {
                this.gPSReceiverDetailsIDField = value;
            }
        }
        
        /// <remarks/>
        public bool GPSReceiverDetailsIDSpecified {
            get {
                return !object.Equals(gPSReceiverDetailsIDField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string observationDataLink {
            get {
                return this.observationDataLinkField;
            }
            set {
                this.observationDataLinkField = value;
            }
        }
        
        /// <remarks/>
        public bool observationDataLinkSpecified {
            get {
                return !object.Equals(observationDataLinkField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationDescription {
            get {
                return this.stationDescriptionField;
            }
            set {
                this.stationDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public bool stationDescriptionSpecified {
            get {
                return !object.Equals(stationDescriptionField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }
    }
}
