namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLSurveyLevelSetupsLevelSetup {
        private HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation[] levelRawObservationField;
        private Alrinor.Sprout.Data.LandXml.V12.PointType instrumentPointField;
        private Alrinor.Sprout.Data.LandXml.V12.RedVerticalObservation[] redVerticalObservationField;
        private string uniqueIDField;
        private System.DateTime timeStampField;
        private bool timeStampFieldSpecified;
        private double instrumentHorizonField;
        private bool instrumentHorizonFieldSpecified;
        private double distanceBalanceField;
        private bool distanceBalanceFieldSpecified;
        private double deltaHeightField;
        private bool deltaHeightFieldSpecified;
        private double distanceStationField;
        private bool distanceStationFieldSpecified;
        private double distanceTotalField;
        private bool distanceTotalFieldSpecified;
        private double distanceBalanceStnField;
        private bool distanceBalanceStnFieldSpecified;
        private double checkB1B2Field;
        private bool checkB1B2FieldSpecified;
        private double checkF1F2Field;
        private bool checkF1F2FieldSpecified;
        private double checkFFBBField;
        private bool checkFFBBFieldSpecified;
        private double checkStationField;
        private bool checkStationFieldSpecified;
        private double checkAllStationsField;
        private bool checkAllStationsFieldSpecified;
        private bool setupCompleteField;
        private bool setupCompleteFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("LevelRawObservation", Order=0)]
        public HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation[] LevelRawObservation {
            get {
                return this.levelRawObservationField;
            }
            set {
                this.levelRawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.PointType InstrumentPoint {
            get {
                return this.instrumentPointField;
            }
            set {
                this.instrumentPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RedVerticalObservation", Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=2)]
        public Alrinor.Sprout.Data.LandXml.V12.RedVerticalObservation[] RedVerticalObservation {
            get {
                return this.redVerticalObservationField;
            }
            set {
                this.redVerticalObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampFieldSpecified;
            }
            set {
                this.timeStampFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHorizon {
            get {
                return this.instrumentHorizonField;
            }
            set {
                this.instrumentHorizonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHorizonSpecified {
            get {
                return this.instrumentHorizonFieldSpecified;
            }
            set {
                this.instrumentHorizonFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceBalance {
            get {
                return this.distanceBalanceField;
            }
            set {
                this.distanceBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceBalanceSpecified {
            get {
                return this.distanceBalanceFieldSpecified;
            }
            set {
                this.distanceBalanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHeight {
            get {
                return this.deltaHeightField;
            }
            set {
                this.deltaHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHeightSpecified {
            get {
                return this.deltaHeightFieldSpecified;
            }
            set {
                this.deltaHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceStation {
            get {
                return this.distanceStationField;
            }
            set {
                this.distanceStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceStationSpecified {
            get {
                return this.distanceStationFieldSpecified;
            }
            set {
                this.distanceStationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceTotal {
            get {
                return this.distanceTotalField;
            }
            set {
                this.distanceTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceTotalSpecified {
            get {
                return this.distanceTotalFieldSpecified;
            }
            set {
                this.distanceTotalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceBalanceStn {
            get {
                return this.distanceBalanceStnField;
            }
            set {
                this.distanceBalanceStnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceBalanceStnSpecified {
            get {
                return this.distanceBalanceStnFieldSpecified;
            }
            set {
                this.distanceBalanceStnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkB1B2 {
            get {
                return this.checkB1B2Field;
            }
            set {
                this.checkB1B2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkB1B2Specified {
            get {
                return this.checkB1B2FieldSpecified;
            }
            set {
                this.checkB1B2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkF1F2 {
            get {
                return this.checkF1F2Field;
            }
            set {
                this.checkF1F2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkF1F2Specified {
            get {
                return this.checkF1F2FieldSpecified;
            }
            set {
                this.checkF1F2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkFFBB {
            get {
                return this.checkFFBBField;
            }
            set {
                this.checkFFBBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkFFBBSpecified {
            get {
                return this.checkFFBBFieldSpecified;
            }
            set {
                this.checkFFBBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkStation {
            get {
                return this.checkStationField;
            }
            set {
                this.checkStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkStationSpecified {
            get {
                return this.checkStationFieldSpecified;
            }
            set {
                this.checkStationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkAllStations {
            get {
                return this.checkAllStationsField;
            }
            set {
                this.checkAllStationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkAllStationsSpecified {
            get {
                return this.checkAllStationsFieldSpecified;
            }
            set {
                this.checkAllStationsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool setupComplete {
            get {
                return this.setupCompleteField;
            }
            set {
                this.setupCompleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupCompleteSpecified {
            get {
                return this.setupCompleteFieldSpecified;
            }
            set {
                this.setupCompleteFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("CoordFile", Order=3)]
        public HexagonLandXMLPoint CoordFile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sumDistFwdStadiaSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sumDistBakStadiaSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sumDistFwdStadia { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sumDistBakStadia { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
