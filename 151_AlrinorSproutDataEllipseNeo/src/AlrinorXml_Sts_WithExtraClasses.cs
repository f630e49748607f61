namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Kernel {
        
        private string nameField;
        
        private KernelVersion versionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public KernelVersion Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class KernelVersion {
        
        private uint majorField;
        
        private uint minorField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.CLSCompliant(false)]
        public uint Major {
            get {
                return this.majorField;
            }
            set {
                this.majorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.CLSCompliant(false)]
        public uint Minor {
            get {
                return this.minorField;
            }
            set {
                this.minorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProcessingParameters {
        
        private double cutOffAngleField;
        
        private EphemerisType ephTypeField;
        
        private SolutionType solTypField;
        
        private int gnssTypeField;
        
        private FrequencyBand freqField;
        
        private double fixAmbUpToField;
        
        private string minDurationForFloatSolField;
        
        private SamplingRate sampRateField;
        
        private TropoModel tropoModelField;
        
        private IonoModel ionoModelField;
        
        private EphemerisType ephTypeGlonassField;
        
        private bool ephTypeGlonassFieldSpecified;
        
        private EphemerisType ephTypeGalileoField;
        
        private bool ephTypeGalileoFieldSpecified;
        
        private EphemerisType ephTypeBeidouField;
        
        private bool ephTypeBeidouFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double CutOffAngle {
            get {
                return this.cutOffAngleField;
            }
            set {
                this.cutOffAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EphemerisType EphType {
            get {
                return this.ephTypeField;
            }
            set {
                this.ephTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.CLSCompliant(false)]
        public SolutionType SolTyp {
            get {
                return this.solTypField;
            }
            set {
                this.solTypField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.CLSCompliant(false)]
        public int GnssType {
            get {
                return this.gnssTypeField;
            }
            set {
                this.gnssTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        [System.CLSCompliant(false)]
        public FrequencyBand Freq {
            get {
                return this.freqField;
            }
            set {
                this.freqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double FixAmbUpTo {
            get {
                return this.fixAmbUpToField;
            }
            set {
                this.fixAmbUpToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=6)]
        public string MinDurationForFloatSol {
            get {
                return this.minDurationForFloatSolField;
            }
            set {
                this.minDurationForFloatSolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        [System.CLSCompliant(false)]
        public SamplingRate SampRate {
            get {
                return this.sampRateField;
            }
            set {
                this.sampRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        [System.CLSCompliant(false)]
        public TropoModel TropoModel {
            get {
                return this.tropoModelField;
            }
            set {
                this.tropoModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        [System.CLSCompliant(false)]
        public IonoModel IonoModel {
            get {
                return this.ionoModelField;
            }
            set {
                this.ionoModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public EphemerisType EphTypeGlonass {
            get {
                return this.ephTypeGlonassField;
            }
            set {
                this.ephTypeGlonassField = value;
                this.ephTypeGlonassFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EphTypeGlonassSpecified {
            get {
                return this.ephTypeGlonassFieldSpecified;
            }
            set {
                this.ephTypeGlonassFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public EphemerisType EphTypeGalileo {
            get {
                return this.ephTypeGalileoField;
            }
            set {
                this.ephTypeGalileoField = value;
                this.ephTypeGalileoFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EphTypeGalileoSpecified {
            get {
                return this.ephTypeGalileoFieldSpecified;
            }
            set {
                this.ephTypeGalileoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public EphemerisType EphTypeBeidou {
            get {
                return this.ephTypeBeidouField;
            }
            set {
                this.ephTypeBeidouField = value;
                this.ephTypeBeidouFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EphTypeBeidouSpecified {
            get {
                return this.ephTypeBeidouFieldSpecified;
            }
            set {
                this.ephTypeBeidouFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sts {
        
        private TSProc tSProcField;
        
        private ProcessingParameters procParField;
        
        private Receiver recField;
        
        private AntennaInfo antField;
        
        private Point pntField;
        
        private DCrd dCrdField;
        
        private double antHgtField;
        
        private Apriori aprioriField;
        
        private Epoch tSCEField;
        
        private SolutionType solTypField;
        
        private int gnssTypeField;
        
        private FrequencyBand freqField;
        
        private int ambField;
        
        private DOPs dOPsField;
        
        private TrackingStatistics trackStatField;
        
        private AmbiguityStatistics ambStatField;
        
        private CycleSlipStatistics cycleSlipStatField;
        
        private Reference refField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TSProc TSProc {
            get {
                return this.tSProcField;
            }
            set {
                this.tSProcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ProcessingParameters ProcPar {
            get {
                return this.procParField;
            }
            set {
                this.procParField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Receiver Rec {
            get {
                return this.recField;
            }
            set {
                this.recField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public AntennaInfo Ant {
            get {
                return this.antField;
            }
            set {
                this.antField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Point Pnt {
            get {
                return this.pntField;
            }
            set {
                this.pntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DCrd DCrd {
            get {
                return this.dCrdField;
            }
            set {
                this.dCrdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double AntHgt {
            get {
                return this.antHgtField;
            }
            set {
                this.antHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Apriori Apriori {
            get {
                return this.aprioriField;
            }
            set {
                this.aprioriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Epoch TSCE {
            get {
                return this.tSCEField;
            }
            set {
                this.tSCEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        [System.CLSCompliant(false)]
        public SolutionType SolTyp {
            get {
                return this.solTypField;
            }
            set {
                this.solTypField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        [System.CLSCompliant(false)]
        public int GnssType {
            get {
                return this.gnssTypeField;
            }
            set {
                this.gnssTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        [System.CLSCompliant(false)]
        public FrequencyBand Freq {
            get {
                return this.freqField;
            }
            set {
                this.freqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        [System.CLSCompliant(false)]
        public int Amb {
            get {
                return this.ambField;
            }
            set {
                this.ambField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public DOPs DOPs {
            get {
                return this.dOPsField;
            }
            set {
                this.dOPsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public TrackingStatistics TrackStat {
            get {
                return this.trackStatField;
            }
            set {
                this.trackStatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public AmbiguityStatistics AmbStat {
            get {
                return this.ambStatField;
            }
            set {
                this.ambStatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public CycleSlipStatistics CycleSlipStat {
            get {
                return this.cycleSlipStatField;
            }
            set {
                this.cycleSlipStatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public Reference Ref {
            get {
                return this.refField;
            }
            set {
                this.refField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TSProc {
        
        private TSProcStart startField;
        
        private TSProcEnd endField;
        
        private TSProcSpan spanField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TSProcStart Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TSProcEnd End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TSProcSpan Span {
            get {
                return this.spanField;
            }
            set {
                this.spanField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TSProcStart {
        
        private string dtField;
        
        private System.DateTime valueField;
        
        public TSProcStart() {
            this.dtField = "dateTime";
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:datatypes")]
        public string dt {
            get {
                return this.dtField;
            }
            set {
                this.dtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.DateTime Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
