namespace Alrinor.Sprout.Data.LandXml.V12 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
            get{
                return this.covarianceXXField;
            }
            set{
                this.covarianceXXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXXSpecified {
            get{
                return this.covarianceXXFieldSpecified;
            }
            set{
                this.covarianceXXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXY {
            get{
                return this.covarianceXYField;
            }
            set{
                this.covarianceXYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXYSpecified {
            get{
                return this.covarianceXYFieldSpecified;
            }
            set{
                this.covarianceXYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXZ {
            get{
                return this.covarianceXZField;
            }
            set{
                this.covarianceXZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXZSpecified {
            get{
                return this.covarianceXZFieldSpecified;
            }
            set{
                this.covarianceXZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYY {
            get{
                return this.covarianceYYField;
            }
            set{
                this.covarianceYYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYYSpecified {
            get{
                return this.covarianceYYFieldSpecified;
            }
            set{
                this.covarianceYYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYZ {
            get{
                return this.covarianceYZField;
            }
            set{
                this.covarianceYZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYZSpecified {
            get{
                return this.covarianceYZFieldSpecified;
            }
            set{
                this.covarianceYZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceZZ {
            get{
                return this.covarianceZZField;
            }
            set{
                this.covarianceZZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceZZSpecified {
            get{
                return this.covarianceZZFieldSpecified;
            }
            set{
                this.covarianceZZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get{
                return this.gPSSolnTypeField;
            }
            set{
                this.gPSSolnTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnTypeSpecified {
            get{
                return this.gPSSolnTypeFieldSpecified;
            }
            set{
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get{
                return this.gPSSolnFreqField;
            }
            set{
                this.gPSSolnFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnFreqSpecified {
            get{
                return this.gPSSolnFreqFieldSpecified;
            }
            set{
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RMS {
            get{
                return this.rMSField;
            }
            set{
                this.rMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSSpecified {
            get{
                return this.rMSFieldSpecified;
            }
            set{
                this.rMSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ratio {
            get{
                return this.ratioField;
            }
            set{
                this.ratioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ratioSpecified {
            get{
                return this.ratioFieldSpecified;
            }
            set{
                this.ratioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceVariance {
            get{
                return this.referenceVarianceField;
            }
            set{
                this.referenceVarianceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceVarianceSpecified {
            get{
                return this.referenceVarianceFieldSpecified;
            }
            set{
                this.referenceVarianceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string nbrSatellites {
            get{
                return this.nbrSatellitesField;
            }
            set{
                this.nbrSatellitesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime {
            get{
                return this.startTimeField;
            }
            set{
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get{
                return this.startTimeFieldSpecified;
            }
            set{
                this.startTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopTime {
            get{
                return this.stopTimeField;
            }
            set{
                this.stopTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified {
            get{
                return this.stopTimeFieldSpecified;
            }
            set{
                this.stopTimeFieldSpecified = value;
            }
        }

        private bool calculatedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool calculated {
            get {
                return this.calculatedField;
            }
            set {
                this.calculatedField = value;
            }
        }

        private double hrmsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hrms {
            get {
                return this.hrmsField;
            }
            set {
                this.hrmsField = value;
            }
        }

        private double eventTimeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double eventTime {
            get {
                return this.eventTimeField;
            }
            set {
                this.eventTimeField = value;
            }
        }

        private bool eventTimeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eventTimeSpecified {
            get {
                return this.eventTimeSpecifiedField;
            }
            set {
                this.eventTimeSpecifiedField = value;
            }
        }

        private double eventLengthField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double eventLength {
            get {
                return this.eventLengthField;
            }
            set {
                this.eventLengthField = value;
            }
        }

        private bool eventLengthSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eventLengthSpecified {
            get {
                return this.eventLengthSpecifiedField;
            }
            set {
                this.eventLengthSpecifiedField = value;
            }
        }

        private bool pDOPSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDOPSpecified {
            get {
                return this.pDOPSpecifiedField;
            }
            set {
                this.pDOPSpecifiedField = value;
            }
        }

        private double pDOPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PDOP {
            get {
                return this.pDOPField;
            }
            set {
                this.pDOPField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("GPSPosition", typeof(GPSPosition))]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup))]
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
        public double antennaHeight {
            get {
                return this.antennaHeightField;
            }
            set {
                this.antennaHeightField = value;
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

        private string nameField;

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

        private double heightAntennaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightAntenna {
            get {
                return this.heightAntennaField;
            }
            set {
                this.heightAntennaField = value;
            }
        }

        private string instHeightMethodField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instHeightMethod {
            get {
                return this.instHeightMethodField;
            }
            set {
                this.instHeightMethodField = value;
            }
        }

        private string gPSReceiverDetailsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSReceiverDetails {
            get {
                return this.gPSReceiverDetailsField;
            }
            set {
                this.gPSReceiverDetailsField = value;
            }
        }

        private bool endTimeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeSpecifiedField;
            }
            set {
                this.endTimeSpecifiedField = value;
            }
        }

        private double endTimeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TargetSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private double targetHeightField;
        
        private bool targetHeightFieldSpecified;
        
        private double edmTargetVertOffsetField;
        
        private bool edmTargetVertOffsetFieldSpecified;
        
        private double prismConstantField;
        
        private bool prismConstantFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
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
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double edmTargetVertOffset {
            get {
                return this.edmTargetVertOffsetField;
            }
            set {
                this.edmTargetVertOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTargetVertOffsetSpecified {
            get {
                return this.edmTargetVertOffsetFieldSpecified;
            }
            set {
                this.edmTargetVertOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant {
            get {
                return this.prismConstantField;
            }
            set {
                this.prismConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified {
            get {
                return this.prismConstantFieldSpecified;
            }
            set {
                this.prismConstantFieldSpecified = value;
            }
        }

        private string targIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targID {
            get {
                return this.targIDField;
            }
            set {
                this.targIDField = value;
            }
        }
    }
}
