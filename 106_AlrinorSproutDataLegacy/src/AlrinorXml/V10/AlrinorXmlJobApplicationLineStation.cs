using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AlrinorXmlJobApplicationLineStation {
        
        private string numberField;
        
        private double instrumentHorizonField;
        
        private bool instrumentHorizonFieldSpecified;
        
        private double distanceBalanceField;
        
        private bool distanceBalanceFieldSpecified;
        
        private double distanceStationField;
        
        private bool distanceStationFieldSpecified;
        
        private double distanceTotalField;
        
        private bool distanceTotalFieldSpecified;
        
        private double stationDifferenceField;
        
        private bool stationDifferenceFieldSpecified;
        
        private double stationDifferenceTotalField;
        
        private bool stationDifferenceTotalFieldSpecified;
        
        private double diffB1B2Field;
        
        private bool diffB1B2FieldSpecified;
        
        private double diffF1F2Field;
        
        private bool diffF1F2FieldSpecified;
        
        private double diffFFBBField;
        
        private bool diffFFBBFieldSpecified;
        
        private double dHgtField;
        
        private bool dHgtFieldSpecified;
        
        private System.DateTime dateField;
        
        private bool dateFieldSpecified;
        
        private System.DateTime timeField;
        
        private bool timeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InstrumentHorizon {
            get {
                return this.instrumentHorizonField;
            }
            set {
                this.instrumentHorizonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstrumentHorizonSpecified {
            get {
                return this.instrumentHorizonFieldSpecified;
            }
            set {
                this.instrumentHorizonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistanceBalance {
            get {
                return this.distanceBalanceField;
            }
            set {
                this.distanceBalanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceBalanceSpecified {
            get {
                return this.distanceBalanceFieldSpecified;
            }
            set {
                this.distanceBalanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistanceStation {
            get {
                return this.distanceStationField;
            }
            set {
                this.distanceStationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceStationSpecified {
            get {
                return this.distanceStationFieldSpecified;
            }
            set {
                this.distanceStationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistanceTotal {
            get {
                return this.distanceTotalField;
            }
            set {
                this.distanceTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceTotalSpecified {
            get {
                return this.distanceTotalFieldSpecified;
            }
            set {
                this.distanceTotalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StationDifference {
            get {
                return this.stationDifferenceField;
            }
            set {
                this.stationDifferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StationDifferenceSpecified {
            get {
                return this.stationDifferenceFieldSpecified;
            }
            set {
                this.stationDifferenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StationDifferenceTotal {
            get {
                return this.stationDifferenceTotalField;
            }
            set {
                this.stationDifferenceTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StationDifferenceTotalSpecified {
            get {
                return this.stationDifferenceTotalFieldSpecified;
            }
            set {
                this.stationDifferenceTotalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DiffB1B2 {
            get {
                return this.diffB1B2Field;
            }
            set {
                this.diffB1B2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiffB1B2Specified {
            get {
                return this.diffB1B2FieldSpecified;
            }
            set {
                this.diffB1B2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DiffF1F2 {
            get {
                return this.diffF1F2Field;
            }
            set {
                this.diffF1F2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiffF1F2Specified {
            get {
                return this.diffF1F2FieldSpecified;
            }
            set {
                this.diffF1F2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DiffFFBB {
            get {
                return this.diffFFBBField;
            }
            set {
                this.diffFFBBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiffFFBBSpecified {
            get {
                return this.diffFFBBFieldSpecified;
            }
            set {
                this.diffFFBBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DHgt {
            get {
                return this.dHgtField;
            }
            set {
                this.dHgtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DHgtSpecified {
            get {
                return this.dHgtFieldSpecified;
            }
            set {
                this.dHgtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "time")]
        public System.DateTime Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeSpecified {
            get {
                return this.timeFieldSpecified;
            }
            set {
                this.timeFieldSpecified = value;
            }
        }
    }
}
