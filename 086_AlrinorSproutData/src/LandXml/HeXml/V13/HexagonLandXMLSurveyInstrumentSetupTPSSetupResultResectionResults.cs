using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
    {

        private BacksightResultsType[] backsightResultsField;

        private OrientationResultsType orientationResultsField;

        private HeightResultsType heightResultsField;

        private StationResultsType stationResultsField;

        private bool scaleUsedField;

        private System.Nullable<double> calcScaleField;

        private ResectionType resectionTypeField;

        private System.Nullable<HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod> helmertHgtMethodField;

        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
        {
            this.orientationResultsField = new OrientationResultsType();
            this.heightResultsField = new HeightResultsType();
            this.stationResultsField = new StationResultsType();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults
        {
            get
            {
                return this.backsightResultsField;
            }
            set
            {
                this.backsightResultsField = value;
            }
        }

        /// <remarks/>
        public OrientationResultsType OrientationResults
        {
            get
            {
                return this.orientationResultsField;
            }
            set
            {
                this.orientationResultsField = value;
            }
        }

        /// <remarks/>
        public HeightResultsType HeightResults
        {
            get
            {
                return this.heightResultsField;
            }
            set
            {
                this.heightResultsField = value;
            }
        }

        /// <remarks/>
        public StationResultsType StationResults
        {
            get
            {
                return this.stationResultsField;
            }
            set
            {
                this.stationResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed
        {
            get
            {
                return this.scaleUsedField;
            }
            set
            {
                this.scaleUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calcScale
        {
            get
            {
                if((this.calcScaleField.HasValue == true))
                {
                    return this.calcScaleField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.calcScaleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcScaleSpecified
        {
            get
            {
                return this.calcScaleField.HasValue;
            }
            set
            {
                if((value == false))
                {
                    this.calcScaleField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResectionType resectionType
        {
            get
            {
                return this.resectionTypeField;
            }
            set
            {
                this.resectionTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod helmertHgtMethod
        {
            get
            {
                if((this.helmertHgtMethodField.HasValue == true))
                {
                    return this.helmertHgtMethodField.Value;
                }
                else
                {
                    return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.EqualWeight;
                }
            }
            set
            {
                this.helmertHgtMethodField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool helmertHgtMethodSpecified
        {
            get
            {
                return this.helmertHgtMethodField.HasValue;
            }
            set
            {
                if((value == false))
                {
                    this.helmertHgtMethodField = null;
                }
            }
        }
    }
}
