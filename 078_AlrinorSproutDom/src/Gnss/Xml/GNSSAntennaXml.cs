using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    [XmlRootAttribute(Namespace="http://vendor.example/schema/GNSSAntenna-1.0", IsNullable=false)]
    public class GNSSAntennaXml {
        
        private GNSSAntennas gnssAntennasField;

        private IGSCodes igsCodesField;
        
        [XmlElementAttribute("GNSSAntennas")]
        public GNSSAntennas GNSSAntennas {
            get {
                return this.gnssAntennasField;
            }
            set {
                this.gnssAntennasField = value;
            }
        }
        
        [XmlElementAttribute("IGSCodes")]
        public IGSCodes IGSCodes {
            get {
                return this.igsCodesField;
            }
            set {
                this.igsCodesField = value;
            }
        }
    }
    
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    public class GNSSAntennas {
        
        private GNSSAntenna[] gnssAntennasField;
        
        [XmlElementAttribute("GNSSAntenna")]
        public GNSSAntenna[] GNSSAntenna {
            get {
                return this.gnssAntennasField;
            }
            set {
                this.gnssAntennasField = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    public class GNSSAntenna {
        
        private GNSSAntennaCalibration[] calibrationField;

        private string igsNameField;

        [XmlElementAttribute(Order=1)]
        public GNSSAntennaCalibration[] Calibration {
            get {
                return this.calibrationField;
            }
            set {
                this.calibrationField = value;
            }
        }
        
        [XmlElementAttribute(Order = 0)]
        public string IGSName {
            get {
                return this.igsNameField;
            }
            set {
                this.igsNameField = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    public class GNSSAntennaCalibration {
        
        private double azimuthIntervalField;

        private bool azimuthIntervalFieldSpecified;
        
        private string agencyField;

        private System.DateTime calibratedField;

        private bool calibratedFieldSpecified;

        private GNSSAntennaCalibrationValue[] calibrationValueField;
        
        private AntennaCorrectionKind correctionKindField;
        
        private AntennaCalibrationMethod methodField;

        private double minZenithField;

        private bool minZenithFieldSpecified;

        private double maxZenithField;

        private bool maxZenithFieldSpecified;

        private double zenithIntervalField;

        private bool zenithIntervalFieldSpecified;

        public GNSSAntennaCalibration() {
            this.correctionKindField = AntennaCorrectionKind.Unknown;
            this.methodField = AntennaCalibrationMethod.Unknown;
        }
        
        [XmlElementAttribute(Order=1)]
        public string Agency {
            get {
                return this.agencyField;
            }
            set {
                this.agencyField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public double AzimuthInterval {
            get {
                return this.azimuthIntervalField;
            }
            set {
                this.azimuthIntervalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool AzimuthIntervalSpecified {
            get {
                return this.azimuthIntervalFieldSpecified;
            }
            set {
                this.azimuthIntervalFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=0)]
        public System.DateTime Calibrated {
            get {
                return this.calibratedField;
            }
            set {
                this.calibratedField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CalibratedSpecified {
            get {
                return this.calibratedFieldSpecified;
            }
            set {
                this.calibratedFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute("CalibrationValue", Order=8)]
        public GNSSAntennaCalibrationValue[] CalibrationValue {
            get {
                return this.calibrationValueField;
            }
            set {
                this.calibrationValueField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        [DefaultValueAttribute(AntennaCorrectionKind.Unknown)]
        public AntennaCorrectionKind CorrectionKind {
            get {
                return this.correctionKindField;
            }
            set {
                this.correctionKindField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        [DefaultValueAttribute(AntennaCalibrationMethod.Unknown)]
        public AntennaCalibrationMethod Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }

        [XmlElementAttribute(Order=6)]
        public double MinZenith {
            get {
                return this.minZenithField;
            }
            set {
                this.minZenithField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MinZenithSpecified {
            get {
                return this.minZenithFieldSpecified;
            }
            set {
                this.minZenithFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public double MaxZenith {
            get {
                return this.maxZenithField;
            }
            set {
                this.maxZenithField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MaxZenithSpecified {
            get {
                return this.maxZenithFieldSpecified;
            }
            set {
                this.maxZenithFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public double ZenithInterval {
            get {
                return this.zenithIntervalField;
            }
            set {
                this.zenithIntervalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ZenithIntervalSpecified {
            get {
                return this.zenithIntervalFieldSpecified;
            }
            set {
                this.zenithIntervalFieldSpecified = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    public class GNSSAntennaCalibrationValue {
        
        private GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibrationField;
        
        private GNSSFrequency gnssFrequencyField;
        
        [XmlElementAttribute(Order=1)]
        public GNSSAntennaFrequencyCalibration GNSSAntennaFrequencyCalibration {
            get {
                return this.gnssAntennaFrequencyCalibrationField;
            }
            set {
                this.gnssAntennaFrequencyCalibrationField = value;
            }
        }
        
        [XmlElementAttribute(Order=0)]
        public GNSSFrequency GNSSFrequency {
            get {
                return this.gnssFrequencyField;
            }
            set {
                this.gnssFrequencyField = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    public class GNSSFrequency {
        
        private string frequencyBandField;
        
        private string satelliteSystemField;
        
        [XmlElementAttribute(Order=1)]
        public string FrequencyBand {
            get {
                return this.frequencyBandField;
            }
            set {
                this.frequencyBandField = value;
            }
        }
        
        [XmlElementAttribute(Order=0)]
        public string SatelliteSystem {
            get {
                return this.satelliteSystemField;
            }
            set {
                this.satelliteSystemField = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    [XmlRootAttribute(Namespace="http://vendor.example/schema/GNSSAntenna-1.0", IsNullable=true)]
    public class CellType {
        
        private int idField;
        
        private double valueField;
        
        [XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    [XmlRootAttribute(Namespace="http://vendor.example/schema/GNSSAntenna-1.0", IsNullable=true)]
    public class RowType {
        
        private CellType[] cellField;
        
        private int idField;
        
        [XmlElementAttribute("Cell", Order=0)]
        public CellType[] Cell {
            get {
                return this.cellField;
            }
            set {
                this.cellField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/schema/GNSSAntenna-1.0")]
    public class GNSSAntennaFrequencyCalibration {
        
        private RowType[] correctionsField;
        
        private double eastField;
        
        private bool eastFieldSpecified;
        
        private double northField;
        
        private bool northFieldSpecified;
        
        private double upField;
        
        private bool upFieldSpecified;
        
        [XmlArrayAttribute(Order=3)]
        [XmlArrayItemAttribute("Row", IsNullable=false)]
        public RowType[] Corrections {
            get {
                return this.correctionsField;
            }
            set {
                this.correctionsField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public double East {
            get {
                return this.eastField;
            }
            set {
                this.eastField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool EastSpecified {
            get {
                return this.eastFieldSpecified;
            }
            set {
                this.eastFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=0)]
        public double North {
            get {
                return this.northField;
            }
            set {
                this.northField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool NorthSpecified {
            get {
                return this.northFieldSpecified;
            }
            set {
                this.northFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public double Up {
            get {
                return this.upField;
            }
            set {
                this.upField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool UpSpecified {
            get {
                return this.upFieldSpecified;
            }
            set {
                this.upFieldSpecified = value;
            }
        }
    }
}
