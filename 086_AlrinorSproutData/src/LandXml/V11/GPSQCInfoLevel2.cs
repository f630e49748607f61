namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GPSQCInfoLevel2
    {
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
        public double covarianceXX
        {
            get
            {
                return this.covarianceXXField;
            }
            set
            {
                this.covarianceXXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXXSpecified
        {
            get
            {
                return this.covarianceXXFieldSpecified;
            }
            set
            {
                this.covarianceXXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXY
        {
            get
            {
                return this.covarianceXYField;
            }
            set
            {
                this.covarianceXYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXYSpecified
        {
            get
            {
                return this.covarianceXYFieldSpecified;
            }
            set
            {
                this.covarianceXYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceXZ
        {
            get
            {
                return this.covarianceXZField;
            }
            set
            {
                this.covarianceXZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceXZSpecified
        {
            get
            {
                return this.covarianceXZFieldSpecified;
            }
            set
            {
                this.covarianceXZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYY
        {
            get
            {
                return this.covarianceYYField;
            }
            set
            {
                this.covarianceYYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYYSpecified
        {
            get
            {
                return this.covarianceYYFieldSpecified;
            }
            set
            {
                this.covarianceYYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceYZ
        {
            get
            {
                return this.covarianceYZField;
            }
            set
            {
                this.covarianceYZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceYZSpecified
        {
            get
            {
                return this.covarianceYZFieldSpecified;
            }
            set
            {
                this.covarianceYZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double covarianceZZ
        {
            get
            {
                return this.covarianceZZField;
            }
            set
            {
                this.covarianceZZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool covarianceZZSpecified
        {
            get
            {
                return this.covarianceZZFieldSpecified;
            }
            set
            {
                this.covarianceZZFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionTypeEnum GPSSolnType
        {
            get
            {
                return this.gPSSolnTypeField;
            }
            set
            {
                this.gPSSolnTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnTypeSpecified
        {
            get
            {
                return this.gPSSolnTypeFieldSpecified;
            }
            set
            {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq
        {
            get
            {
                return this.gPSSolnFreqField;
            }
            set
            {
                this.gPSSolnFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnFreqSpecified
        {
            get
            {
                return this.gPSSolnFreqFieldSpecified;
            }
            set
            {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RMS
        {
            get
            {
                return this.rMSField;
            }
            set
            {
                this.rMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSSpecified
        {
            get
            {
                return this.rMSFieldSpecified;
            }
            set
            {
                this.rMSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ratio
        {
            get
            {
                return this.ratioField;
            }
            set
            {
                this.ratioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ratioSpecified
        {
            get
            {
                return this.ratioFieldSpecified;
            }
            set
            {
                this.ratioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceVariance
        {
            get
            {
                return this.referenceVarianceField;
            }
            set
            {
                this.referenceVarianceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceVarianceSpecified
        {
            get
            {
                return this.referenceVarianceFieldSpecified;
            }
            set
            {
                this.referenceVarianceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string nbrSatellites
        {
            get
            {
                return this.nbrSatellitesField;
            }
            set
            {
                this.nbrSatellitesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified
        {
            get
            {
                return this.startTimeFieldSpecified;
            }
            set
            {
                this.startTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopTime
        {
            get
            {
                return this.stopTimeField;
            }
            set
            {
                this.stopTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopTimeSpecified
        {
            get
            {
                return this.stopTimeFieldSpecified;
            }
            set
            {
                this.stopTimeFieldSpecified = value;
            }
        }

        private bool rMSESpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSESpecified {
            get {
                return this.rMSESpecifiedField;
            }
            set {
                this.rMSESpecifiedField = value;
            }
        }

        private double rMSEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RMSE {
            get {
                return this.rMSEField;
            }
            set {
                this.rMSEField = value;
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

        private bool gDOPSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GDOPSpecified {
            get {
                return this.gDOPSpecifiedField;
            }
            set {
                this.gDOPSpecifiedField = value;
            }
        }

        private double gDOPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GDOP {
            get {
                return this.gDOPField;
            }
            set {
                this.gDOPField = value;
            }
        }

        private bool hDOPSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDOPSpecified {
            get {
                return this.hDOPSpecifiedField;
            }
            set {
                this.hDOPSpecifiedField = value;
            }
        }

        private double hDOPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HDOP {
            get {
                return this.hDOPField;
            }
            set {
                this.hDOPField = value;
            }
        }

        private bool vDOPSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VDOPSpecified {
            get {
                return this.vDOPSpecifiedField;
            }
            set {
                this.vDOPSpecifiedField = value;
            }
        }

        private double vDOPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VDOP {
            get {
                return this.vDOPField;
            }
            set {
                this.vDOPField = value;
            }
        }

        private bool datavarianceSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datavarianceSpecified {
            get {
                return this.datavarianceSpecifiedField;
            }
            set {
                this.datavarianceSpecifiedField = value;
            }
        }

        private double datavarianceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double datavariance {
            get {
                return this.datavarianceField;
            }
            set {
                this.datavarianceField = value;
            }
        }

        private bool referenceSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceSpecified {
            get {
                return this.referenceSpecifiedField;
            }
            set {
                this.referenceSpecifiedField = value;
            }
        }

        private double referenceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
    }
}
