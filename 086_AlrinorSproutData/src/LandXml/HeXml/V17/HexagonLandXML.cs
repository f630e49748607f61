using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
        
        private AverageModeType averagingModeField;
        
        private bool averagingModeFieldSpecified;
        
        private AverageMethodType averagingMethodField;
        
        private bool averagingMethodFieldSpecified;
        
        private double averagingPosLimitField;
        
        private bool averagingPosLimitFieldSpecified;
        
        private double averagingHgtLimitField;
        
        private bool averagingHgtLimitFieldSpecified;

		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLCoordinateSystem CoordinateSystem {
            get {
                return this.coordinateSystemField;
            }
            set {
                this.coordinateSystemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Point", Order=1)]
        public HexagonLandXMLPoint[] Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Survey", Order=2)]
        public HexagonLandXMLSurvey[] Survey {
            get {
                return this.surveyField;
            }
            set {
                this.surveyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PlanFeature", Order=3)]
        public HexagonLandXMLPlanFeature[] PlanFeature {
            get {
                return this.planFeatureField;
            }
            set {
                this.planFeatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Parcel", Order=4)]
        public HexagonLandXMLParcel[] Parcel {
            get {
                return this.parcelField;
            }
            set {
                this.parcelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Alignments", Order=5)]
        public HexagonLandXMLAlignments[] Alignments {
            get {
                return this.alignmentsField;
            }
            set {
                this.alignmentsField = value;
            }
        }
        
		[System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FreeCode", IsNullable=false)]
        public HexagonLandXMLFreeCode[] FreeCodes {
            get {
                return this.freeCodesField;
            }
            set {
                this.freeCodesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Codelist", Order=7)]
        public HexagonLandXMLCodelist[] Codelist {
            get {
                return this.codelistField;
            }
            set {
                this.codelistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public HexagonLandXMLApplicationResults ApplicationResults {
            get {
                return this.applicationResultsField;
            }
            set {
                this.applicationResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AverageModeType averagingMode {
            get {
                return this.averagingModeField;
            }
            set {
                this.averagingModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagingModeSpecified {
            get {
                return this.averagingModeFieldSpecified;
            }
            set {
                this.averagingModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AverageMethodType averagingMethod {
            get {
                return this.averagingMethodField;
            }
            set {
                this.averagingMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagingMethodSpecified {
            get {
                return this.averagingMethodFieldSpecified;
            }
            set {
                this.averagingMethodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double averagingPosLimit {
            get {
                return this.averagingPosLimitField;
            }
            set {
                this.averagingPosLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagingPosLimitSpecified {
            get {
                return this.averagingPosLimitFieldSpecified;
            }
            set {
                this.averagingPosLimitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double averagingHgtLimit {
            get {
                return this.averagingHgtLimitField;
            }
            set {
                this.averagingHgtLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averagingHgtLimitSpecified {
            get {
                return this.averagingHgtLimitFieldSpecified;
            }
            set {
                this.averagingHgtLimitFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FreeCode", Order=9)]
        public HexagonLandXMLFreeCode[] FreeCode { get; set; }
    }
}
