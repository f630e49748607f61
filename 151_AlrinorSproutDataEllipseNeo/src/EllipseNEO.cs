namespace Alrinor.Sprout.Data.EllipseNeo {
    
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AmbStat {
        
        private double percentageFixedField;
        
        private double percentageFixedContField;
        
        private double percentageNotFixedField;
        
        private SatelliteAmbiguityStatistics[] ambFixStatField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double PercentageFixed {
            get {
                return this.percentageFixedField;
            }
            set {
                this.percentageFixedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double PercentageFixedCont {
            get {
                return this.percentageFixedContField;
            }
            set {
                this.percentageFixedContField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double PercentageNotFixed {
            get {
                return this.percentageNotFixedField;
            }
            set {
                this.percentageNotFixedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AmbFixStatSv", IsNullable=false)]
        public SatelliteAmbiguityStatistics[] AmbFixStat {
            get {
                return this.ambFixStatField;
            }
            set {
                this.ambFixStatField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AmbStatNumberOf {
        
        private int ambTotalField;
        
        private bool ambTotalFieldSpecified;
        
        private int ambFixedField;
        
        private bool ambFixedFieldSpecified;
        
        private int independentFixesField;
        
        private bool independentFixesFieldSpecified;
        
        private int ambTotalGlonassField;
        
        private bool ambTotalGlonassFieldSpecified;
        
        private int ambFixedGlonassField;
        
        private bool ambFixedGlonassFieldSpecified;
        
        private int independentFixesGlonassField;
        
        private bool independentFixesGlonassFieldSpecified;
        
        private int ambTotalGalileoField;
        
        private bool ambTotalGalileoFieldSpecified;
        
        private int ambFixedGalileoField;
        
        private bool ambFixedGalileoFieldSpecified;
        
        private int independentFixesGalileoField;
        
        private bool independentFixesGalileoFieldSpecified;
        
        private int ambTotalBeidouField;
        
        private bool ambTotalBeidouFieldSpecified;
        
        private int ambFixedBeidouField;
        
        private bool ambFixedBeidouFieldSpecified;
        
        private int independentFixesBeidouField;
        
        private bool independentFixesBeidouFieldSpecified;
        
        private int ambTotalQzssField;
        
        private bool ambTotalQzssFieldSpecified;
        
        private int ambFixedQzssField;
        
        private bool ambFixedQzssFieldSpecified;
        
        private int independentFixesQzssField;
        
        private bool independentFixesQzssFieldSpecifed;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbTotal {
            get {
                return this.ambTotalField;
            }
            set {
                this.ambTotalField = value;
                this.ambTotalFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbTotalSpecified {
            get {
                return this.ambTotalFieldSpecified;
            }
            set {
                this.ambTotalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbFixed {
            get {
                return this.ambFixedField;
            }
            set {
                this.ambFixedField = value;
                this.ambFixedFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbFixedSpecified {
            get {
                return this.ambFixedFieldSpecified;
            }
            set {
                this.ambFixedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int IndependentFixes {
            get {
                return this.independentFixesField;
            }
            set {
                this.independentFixesField = value;
                this.independentFixesFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndependentFixesSpecified {
            get {
                return this.independentFixesFieldSpecified;
            }
            set {
                this.independentFixesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbTotalGlonass {
            get {
                return this.ambTotalGlonassField;
            }
            set {
                this.ambTotalGlonassField = value;
                this.ambTotalGlonassFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbTotalGlonassSpecified {
            get {
                return this.ambTotalGlonassFieldSpecified;
            }
            set {
                this.ambTotalGlonassFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbFixedGlonass {
            get {
                return this.ambFixedGlonassField;
            }
            set {
                this.ambFixedGlonassField = value;
                this.ambFixedGlonassFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbFixedGlonassSpecified {
            get {
                return this.ambFixedGlonassFieldSpecified;
            }
            set {
                this.ambFixedGlonassFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int IndependentFixesGlonass {
            get {
                return this.independentFixesGlonassField;
            }
            set {
                this.independentFixesGlonassField = value;
                this.independentFixesGlonassFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndependentFixesGlonassSpecified {
            get {
                return this.independentFixesGlonassFieldSpecified;
            }
            set {
                this.independentFixesGlonassFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbTotalGalileo {
            get {
                return this.ambTotalGalileoField;
            }
            set {
                this.ambTotalGalileoField = value;
                this.ambTotalGalileoFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbTotalGalileoSpecified {
            get {
                return this.ambTotalGalileoFieldSpecified;
            }
            set {
                this.ambTotalGalileoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbFixedGalileo {
            get {
                return this.ambFixedGalileoField;
            }
            set {
                this.ambFixedGalileoField = value;
                this.ambFixedGalileoFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbFixedGalileoSpecified {
            get {
                return this.ambFixedGalileoFieldSpecified;
            }
            set {
                this.ambFixedGalileoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int IndependentFixesGalileo {
            get {
                return this.independentFixesGalileoField;
            }
            set {
                this.independentFixesGalileoField = value;
                this.independentFixesGalileoFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndependentFixesGalileoSpecified {
            get {
                return this.independentFixesGalileoFieldSpecified;
            }
            set {
                this.independentFixesGalileoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbTotalBeidou {
            get {
                return this.ambTotalBeidouField;
            }
            set {
                this.ambTotalBeidouField = value;
                this.ambTotalBeidouFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbTotalBeidouSpecified {
            get {
                return this.ambTotalBeidouFieldSpecified;
            }
            set {
                this.ambTotalBeidouFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbFixedBeidou {
            get {
                return this.ambFixedBeidouField;
            }
            set {
                this.ambFixedBeidouField = value;
                this.ambFixedBeidouFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbFixedBeidouSpecified {
            get {
                return this.ambFixedBeidouFieldSpecified;
            }
            set {
                this.ambFixedBeidouFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int IndependentFixesBeidou {
            get {
                return this.independentFixesBeidouField;
            }
            set {
                this.independentFixesBeidouField = value;
                this.independentFixesBeidouFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndependentFixesBeidouSpecified {
            get {
                return this.independentFixesBeidouFieldSpecified;
            }
            set {
                this.independentFixesBeidouFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbTotalQzss {
            get {
                return this.ambTotalQzssField;
            }
            set {
                this.ambTotalQzssField = value;
                this.ambTotalQzssFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbTotalQzssSpecified {
            get {
                return this.ambTotalQzssFieldSpecified;
            }
            set {
                this.ambTotalQzssFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int AmbFixedQzss {
            get {
                return this.ambFixedQzssField;
            }
            set {
                this.ambFixedQzssField = value;
                this.ambFixedQzssFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmbFixedQzssSpecified {
            get {
                return this.ambFixedQzssFieldSpecified;
            }
            set {
                this.ambFixedQzssFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int IndependentFixesQzss {
            get {
                return this.independentFixesQzssField;
            }
            set {
                this.independentFixesQzssField = value;
                this.independentFixesQzssFieldSpecifed = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndependentFixesQzssSpecified {
            get {
                return this.independentFixesQzssFieldSpecifed;
            }
            set {
                this.independentFixesQzssFieldSpecifed = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AmbStatOverall {
        
        private double percentageFixedField;
        
        private double percentageNotFixedField;
        
        private Epoch[] ambFixStatField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double PercentageFixed {
            get {
                return this.percentageFixedField;
            }
            set {
                this.percentageFixedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double PercentageNotFixed {
            get {
                return this.percentageNotFixedField;
            }
            set {
                this.percentageNotFixedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Yes", typeof(AcceptedEpoch), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("No", typeof(DeclinedEpoch), IsNullable=false)]
        public Epoch[] AmbFixStat {
            get {
                return this.ambFixStatField;
            }
            set {
                this.ambFixStatField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CycleSlipStatistics {
        
        private CycleSlipStatNumberOf numberOfField;
        
        private CycleSlipStatCycleSlipSv[] cycleSlipSvField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CycleSlipStatNumberOf NumberOf {
            get {
                return this.numberOfField;
            }
            set {
                this.numberOfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CycleSlipSv", Order=1)]
        public CycleSlipStatCycleSlipSv[] CycleSlipSv {
            get {
                return this.cycleSlipSvField;
            }
            set {
                this.cycleSlipSvField = value;
            }
        }
    }
}
