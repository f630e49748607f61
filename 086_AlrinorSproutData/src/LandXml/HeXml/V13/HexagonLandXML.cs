namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    using System.Xml.Serialization;	
    using System.CodeDom.Compiler;	
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]	
    [System.SerializableAttribute()]	
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]	
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]	
    public class HexagonLandXML {
        
        private HexagonLandXMLCoordinateSystem coordinateSystemField;
        
        private HexagonLandXMLPoint[] pointField;
        
        private HexagonLandXMLSurvey[] surveyField;
        
        private HexagonLandXMLPlanFeature[] planFeatureField;
        
        private HexagonLandXMLParcel[] parcelField;
        
        private HexagonLandXMLAlignments[] alignmentsField;
        
        private HexagonLandXMLFreeCode[] freeCodesField;
        
        private HexagonLandXMLApplicationResults applicationResultsField;
        
        public HexagonLandXML() {
			this.coordinateSystemField = new HexagonLandXMLCoordinateSystem();
			this.applicationResultsField = new HexagonLandXMLApplicationResults();
		}

        public HexagonLandXMLCoordinateSystem CoordinateSystem {
            get {
                return this.coordinateSystemField;
            }
            set {
                this.coordinateSystemField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Point")]
        public HexagonLandXMLPoint[] Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Survey")]
        public HexagonLandXMLSurvey[] Survey {
            get {
                return this.surveyField;
            }
            set {
                this.surveyField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("PlanFeature")]
        public HexagonLandXMLPlanFeature[] PlanFeature {
            get {
                return this.planFeatureField;
            }
            set {
                this.planFeatureField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Parcel")]
        public HexagonLandXMLParcel[] Parcel {
            get {
                return this.parcelField;
            }
            set {
                this.parcelField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Alignments")]
        public HexagonLandXMLAlignments[] Alignments {
            get {
                return this.alignmentsField;
            }
            set {
                this.alignmentsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("FreeCode", IsNullable=false)]
        public HexagonLandXMLFreeCode[] FreeCodes {
            get {
                return this.freeCodesField;
            }
            set {
                this.freeCodesField = value;
            }
        }

        public HexagonLandXMLApplicationResults ApplicationResults {
            get {
                return this.applicationResultsField;
            }
            set {
                this.applicationResultsField = value;
            }
        }
    }
}
