using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;

namespace Alrinor.Sprout.Data.EllipseNeo
{
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackingStatistics
    {
        
        private TrackStatNumberOfOverall numberOfField;
        
        private TrackStat l1Field;
        
        private TrackStat l2Field;
        
        private TrackStat l5Field;
        
        private TrackStat e5bField;
        
        private TrackStat e5abField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TrackStatNumberOfOverall NumberOf {
            get {
                return this.numberOfField;
            }
            set {
                this.numberOfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TrackStat L1 {
            get {
                return this.l1Field;
            }
            set {
                this.l1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TrackStat L2 {
            get {
                return this.l2Field;
            }
            set {
                this.l2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TrackStat L5 {
            get {
                return this.l5Field;
            }
            set {
                this.l5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TrackStat E5b {
            get {
                return this.e5bField;
            }
            set {
                this.e5bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TrackStat E5ab {
            get {
                return this.e5abField;
            }
            set {
                this.e5abField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackStatNumberOfOverall
    {
        
        private int epochsUsedField;
        
        private TrackStatNumberOfSvUsed svUsedField;
        
        [System.CLSCompliantAttribute(false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EpochsUsed {
            get {
                return this.epochsUsedField;
            }
            set {
                this.epochsUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TrackStatNumberOfSvUsed SvUsed {
            get {
                return this.svUsedField;
            }
            set {
                this.svUsedField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackStatNumberOfSvUsed
    {
        
        private int gField;
        
        private bool gFieldSpecified;
        
        private int rField;
        
        private bool rFieldSpecified;
        
        private int eField;
        
        private bool eFieldSpecified;
        
        private int cField;
        
        private bool cFieldSpecified;
        
        private int jField;
        
        private bool jFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int G {
            get {
                return this.gField;
            }
            set {
                this.gField = value;
                this.gFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GSpecified {
            get {
                return this.gFieldSpecified;
            }
            set {
                this.gFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int R {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
                this.rFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RSpecified {
            get {
                return this.rFieldSpecified;
            }
            set {
                this.rFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int E {
            get {
                return this.eField;
            }
            set {
                this.eField = value;
                this.eFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESpecified {
            get {
                return this.eFieldSpecified;
            }
            set {
                this.eFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int C {
            get {
                return this.cField;
            }
            set {
                this.cField = value;
                this.cFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CSpecified {
            get {
                return this.cFieldSpecified;
            }
            set {
                this.cFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public int J {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
                this.jFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackStat
    {
        
        private TrackStatNumberOf numberOfField;
        
        private TrackStatNumberOf numberOfGpsField;
        
        private TrackStatNumberOf numberOfGlonassField;
        
        private TrackStatNumberOf numberOfGalileoField;
        
        private TrackStatNumberOf numberOfBeidouField;
        
        private TrackStatNumberOf numberOfQzssField;
        
        private SatelliteTrackStatistics[] trackStatSvField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TrackStatNumberOf NumberOf {
            get {
                return this.numberOfField;
            }
            set {
                this.numberOfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TrackStatNumberOf NumberOfGps {
            get {
                return this.numberOfGpsField;
            }
            set {
                this.numberOfGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TrackStatNumberOf NumberOfGlonass {
            get {
                return this.numberOfGlonassField;
            }
            set {
                this.numberOfGlonassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TrackStatNumberOf NumberOfGalileo {
            get {
                return this.numberOfGalileoField;
            }
            set {
                this.numberOfGalileoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TrackStatNumberOf NumberOfBeidou {
            get {
                return this.numberOfBeidouField;
            }
            set {
                this.numberOfBeidouField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TrackStatNumberOf NumberOfQzss {
            get {
                return this.numberOfQzssField;
            }
            set {
                this.numberOfQzssField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TrackStatSv", Order=6)]
        public SatelliteTrackStatistics[] TrackStatSv {
            get {
                return this.trackStatSvField;
            }
            set {
                this.trackStatSvField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackStatNumberOf
    {
        
        private int obsUsedField;
        
        private int obsRejectedField;
        
        [System.CLSCompliantAttribute(false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ObsUsed {
            get {
                return this.obsUsedField;
            }
            set {
                this.obsUsedField = value;
            }
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int ObsRejected {
            get {
                return this.obsRejectedField;
            }
            set {
                this.obsRejectedField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TrackStatNumberOfSatSys
    {
        
        private uint obsUsedField;
        
        private uint obsRejectedField;
        
        [System.CLSCompliantAttribute(false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint ObsUsed {
            get {
                return this.obsUsedField;
            }
            set {
                this.obsUsedField = value;
            }
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint ObsRejected {
            get {
                return this.obsRejectedField;
            }
            set {
                this.obsRejectedField = value;
            }
        }
    }
}
