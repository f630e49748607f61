namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyLevelSetupsLevelSetup {
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LevelRawObservation", Order=0)]
        public HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation[] LevelRawObservation {
            get {
                return this.levelRawObservationField;
            }
            set {
                this.levelRawObservationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.PointType InstrumentPoint {
            get {
                return this.instrumentPointField;
            }
            set {
                this.instrumentPointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RedVerticalObservation", Order=2, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.RedVerticalObservation[] RedVerticalObservation {
            get {
                return this.redVerticalObservationField;
            }
            set {
                this.redVerticalObservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampFieldSpecified;
            }
            set {
                this.timeStampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHorizon {
            get {
                return this.instrumentHorizonField;
            }
            set {
                this.instrumentHorizonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHorizonSpecified {
            get {
                return this.instrumentHorizonFieldSpecified;
            }
            set {
                this.instrumentHorizonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceBalance {
            get {
                return this.distanceBalanceField;
            }
            set {
                this.distanceBalanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceBalanceSpecified {
            get {
                return this.distanceBalanceFieldSpecified;
            }
            set {
                this.distanceBalanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHeight {
            get {
                return this.deltaHeightField;
            }
            set {
                this.deltaHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHeightSpecified {
            get {
                return this.deltaHeightFieldSpecified;
            }
            set {
                this.deltaHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceStation {
            get {
                return this.distanceStationField;
            }
            set {
                this.distanceStationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceStationSpecified {
            get {
                return this.distanceStationFieldSpecified;
            }
            set {
                this.distanceStationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceTotal {
            get {
                return this.distanceTotalField;
            }
            set {
                this.distanceTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceTotalSpecified {
            get {
                return this.distanceTotalFieldSpecified;
            }
            set {
                this.distanceTotalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceBalanceStn {
            get {
                return this.distanceBalanceStnField;
            }
            set {
                this.distanceBalanceStnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceBalanceStnSpecified {
            get {
                return this.distanceBalanceStnFieldSpecified;
            }
            set {
                this.distanceBalanceStnFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkB1B2 {
            get {
                return this.checkB1B2Field;
            }
            set {
                this.checkB1B2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkB1B2Specified {
            get {
                return this.checkB1B2FieldSpecified;
            }
            set {
                this.checkB1B2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkF1F2 {
            get {
                return this.checkF1F2Field;
            }
            set {
                this.checkF1F2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkF1F2Specified {
            get {
                return this.checkF1F2FieldSpecified;
            }
            set {
                this.checkF1F2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkFFBB {
            get {
                return this.checkFFBBField;
            }
            set {
                this.checkFFBBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkFFBBSpecified {
            get {
                return this.checkFFBBFieldSpecified;
            }
            set {
                this.checkFFBBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkStation {
            get {
                return this.checkStationField;
            }
            set {
                this.checkStationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkStationSpecified {
            get {
                return this.checkStationFieldSpecified;
            }
            set {
                this.checkStationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double checkAllStations {
            get {
                return this.checkAllStationsField;
            }
            set {
                this.checkAllStationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkAllStationsSpecified {
            get {
                return this.checkAllStationsFieldSpecified;
            }
            set {
                this.checkAllStationsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool setupComplete {
            get {
                return this.setupCompleteField;
            }
            set {
                this.setupCompleteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupCompleteSpecified {
            get {
                return this.setupCompleteFieldSpecified;
            }
            set {
                this.setupCompleteFieldSpecified = value;
            }
        }
    }
}
