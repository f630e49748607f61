using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXML {
        private HexagonLandXMLCoordinateSystem coordinateSystemField;

        private HexagonLandXMLPoint[] pointField;

        private HexagonLandXMLSurvey[] surveyField;

        private HexagonLandXMLPlanFeature[] planFeatureField;

        private HexagonLandXMLParcel[] parcelField;

        private HexagonLandXMLAlignments[] alignmentsField;

        private HexagonLandXMLFreeCode[] freeCodesField;

        private HexagonLandXMLCodelist[] codelistField;

        private HexagonLandXMLApplicationResults applicationResultsField;

        private HexagonLandXMLGeoRefImage geoRefImageField;

        private AverageModeType averagingModeField;

        private bool averagingModeFieldSpecified;

        private AverageMethodType averagingMethodField;

        private bool averagingMethodFieldSpecified;

        private double averagingPosLimitField;

        private bool averagingPosLimitFieldSpecified;

        private double averagingHgtLimitField;

        private bool averagingHgtLimitFieldSpecified;

        [XmlElement(Order=0)]
        public HexagonLandXMLCoordinateSystem CoordinateSystem {
            get {
                return this.coordinateSystemField;
            }
            set {
                this.coordinateSystemField = value;
            }
        }

        [XmlElement("Point", Order=1)]
        public HexagonLandXMLPoint[] Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }

        [XmlElement("Survey", Order=2)]
        public HexagonLandXMLSurvey[] Survey {
            get {
                return this.surveyField;
            }
            set {
                this.surveyField = value;
            }
        }

        [XmlElement("PlanFeature", Order=3)]
        public HexagonLandXMLPlanFeature[] PlanFeature {
            get {
                return this.planFeatureField;
            }
            set {
                this.planFeatureField = value;
            }
        }

        [XmlElement("Parcel", Order=4)]
        public HexagonLandXMLParcel[] Parcel {
            get {
                return this.parcelField;
            }
            set {
                this.parcelField = value;
            }
        }

        [XmlElement("Alignments", Order=5)]
        public HexagonLandXMLAlignments[] Alignments {
            get {
                return this.alignmentsField;
            }
            set {
                this.alignmentsField = value;
            }
        }

        [XmlArray(Order=6)]
        [XmlArrayItem("FreeCode", IsNullable=false)]
        public HexagonLandXMLFreeCode[] FreeCodes {
            get {
                return this.freeCodesField;
            }
            set {
                this.freeCodesField = value;
            }
        }

        [XmlElement("Codelist", Order=7)]
        public HexagonLandXMLCodelist[] Codelist {
            get {
                return this.codelistField;
            }
            set {
                this.codelistField = value;
            }
        }

        [XmlElement(Order=8)]
        public HexagonLandXMLApplicationResults ApplicationResults {
            get {
                return this.applicationResultsField;
            }
            set {
                this.applicationResultsField = value;
            }
        }

        [XmlElement(Order=9)]
        public HexagonLandXMLGeoRefImage GeoRefImage {
            get {
                return this.geoRefImageField;
            }
            set {
                this.geoRefImageField = value;
            }
        }

        [XmlAttribute]
        public AverageModeType averagingMode {
            get {
                return this.averagingModeField;
            }
            set {
                this.averagingModeField = value;
            }
        }

        [XmlIgnore]
        public bool averagingModeSpecified {
            get {
                return this.averagingModeFieldSpecified;
            }
            set {
                this.averagingModeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public AverageMethodType averagingMethod {
            get {
                return this.averagingMethodField;
            }
            set {
                this.averagingMethodField = value;
            }
        }

        [XmlIgnore]
        public bool averagingMethodSpecified {
            get {
                return this.averagingMethodFieldSpecified;
            }
            set {
                this.averagingMethodFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double averagingPosLimit {
            get {
                return this.averagingPosLimitField;
            }
            set {
                this.averagingPosLimitField = value;
            }
        }

        [XmlIgnore]
        public bool averagingPosLimitSpecified {
            get {
                return this.averagingPosLimitFieldSpecified;
            }
            set {
                this.averagingPosLimitFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double averagingHgtLimit {
            get {
                return this.averagingHgtLimitField;
            }
            set {
                this.averagingHgtLimitField = value;
            }
        }

        [XmlIgnore]
        public bool averagingHgtLimitSpecified {
            get {
                return this.averagingHgtLimitFieldSpecified;
            }
            set {
                this.averagingHgtLimitFieldSpecified = value;
            }
        }
    }
}
