using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    /// <summary>
    ///		此代码已由代码生成工具生成。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality {
        
        private System.Nullable<double> hDOPField;

        private System.Nullable<double> gDOPField;

        private System.Nullable<double> pDOPField;

        private System.Nullable<double> vDOPField;

        private System.Nullable<double> tDOPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HDOP {
            get {
                if (this.hDOPField.HasValue) {
                    return this.hDOPField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.hDOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDOPSpecified {
            get {
                return this.hDOPField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hDOPField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GDOP {
            get {
                if (this.gDOPField.HasValue) {
                    return this.gDOPField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gDOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GDOPSpecified {
            get {
                return this.gDOPField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gDOPField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PDOP {
            get {
                if (this.pDOPField.HasValue) {
                    return this.pDOPField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.pDOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDOPSpecified {
            get {
                return this.pDOPField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.pDOPField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VDOP {
            get {
                if (this.vDOPField.HasValue) {
                    return this.vDOPField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.vDOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VDOPSpecified {
            get {
                return this.vDOPField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.vDOPField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TDOP {
            get {
                if (this.tDOPField.HasValue) {
                    return this.tDOPField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tDOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TDOPSpecified {
            get {
                return this.tDOPField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tDOPField = null;
                }
            }
        }
    }

    /// <summary>
    ///		此代码已由代码生成工具生成。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo {
        
        private ulong gPSSatTrackedField;

        private ulong gPSSatUsedField;

        private ulong gALILEOSatTrackedField;

        private ulong gALILEOSatUsedField;

        private ulong gLONASSSatTrackedField;

        private ulong gLONASSSatUsedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliant(false)]
        public ulong GPSSatTracked {
            get {
                return this.gPSSatTrackedField;
            }
            set {
                this.gPSSatTrackedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliant(false)]
        public ulong GPSSatUsed {
            get {
                return this.gPSSatUsedField;
            }
            set {
                this.gPSSatUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliant(false)]
        public ulong GALILEOSatTracked {
            get {
                return this.gALILEOSatTrackedField;
            }
            set {
                this.gALILEOSatTrackedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliant(false)]
        public ulong GALILEOSatUsed {
            get {
                return this.gALILEOSatUsedField;
            }
            set {
                this.gALILEOSatUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliant(false)]
        public ulong GLONASSSatTracked {
            get {
                return this.gLONASSSatTrackedField;
            }
            set {
                this.gLONASSSatTrackedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliant(false)]
        public ulong GLONASSSatUsed {
            get {
                return this.gLONASSSatUsedField;
            }
            set {
                this.gLONASSSatUsedField = value;
            }
        }
    }
}
