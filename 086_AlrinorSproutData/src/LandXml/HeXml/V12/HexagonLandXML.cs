using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class HexagonLandXML {
        
        private HexagonLandXMLCoordinateSystem coordinateSystemField;
        
        private HexagonLandXMLPoint[] pointField;

        private HexagonLandXMLSurvey[] surveyField;

        private HexagonLandXMLPlanFeature[] planFeatureField;

        private HexagonLandXMLParcel[] parcelField;

        private HexagonLandXMLAlignments[] alignmentsField;

        private HexagonLandXMLFreeCode[] freeCodesField;
        
        public HexagonLandXML() {
            this.coordinateSystemField = new HexagonLandXMLCoordinateSystem();
        }
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystem CoordinateSystem {
            get {
                return this.coordinateSystemField;
            }
            set {
                this.coordinateSystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Point")]
        public HexagonLandXMLPoint[] Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Survey")]
        public HexagonLandXMLSurvey[] Survey {
            get {
                return this.surveyField;
            }
            set {
                this.surveyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PlanFeature")]
        public HexagonLandXMLPlanFeature[] PlanFeature {
            get {
                return this.planFeatureField;
            }
            set {
                this.planFeatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Parcel")]
        public HexagonLandXMLParcel[] Parcel {
            get {
                return this.parcelField;
            }
            set {
                this.parcelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Alignments")]
        public HexagonLandXMLAlignments[] Alignments {
            get {
                return this.alignmentsField;
            }
            set {
                this.alignmentsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FreeCode", IsNullable=false)]
        public HexagonLandXMLFreeCode[] FreeCodes
        {
            get
            {
                return this.freeCodesField;
            }
            set
            {
                this.freeCodesField = value;
            }
        }
    }
}
