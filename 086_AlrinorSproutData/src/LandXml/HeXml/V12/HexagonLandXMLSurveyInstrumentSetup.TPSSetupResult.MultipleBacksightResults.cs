namespace Alrinor.Sprout.Data.LandXml.HeXml.V12 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults {
        
        private BacksightResultsType[] backsightResultsField;
        
        private OrientationResultsType orientationResultsField;
        
        private HeightResultsType heightResultsField;
        
        private bool useHgtTransferField;
        
        private bool scaleUsedField;
        
        private System.Nullable<double> calcScaleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
        public BacksightResultsType[] BacksightResults {
            get {
                return this.backsightResultsField;
            }
            set {
                this.backsightResultsField = value;
            }
        }
        
        /// <remarks/>
        public OrientationResultsType OrientationResults {
            get {
                return this.orientationResultsField;
            }
            set {
                this.orientationResultsField = value;
            }
        }
        
        /// <remarks/>
        public HeightResultsType HeightResults {
            get {
                return this.heightResultsField;
            }
            set {
                this.heightResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useHgtTransfer {
            get {
                return this.useHgtTransferField;
            }
            set {
                this.useHgtTransferField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed {
            get {
                return this.scaleUsedField;
            }
            set {
                this.scaleUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calcScale {
            get {
                if (this.calcScaleField.HasValue)
                    return ((double)(this.calcScaleField.Value));
                else
                    return 0;
            }
            set {
                this.calcScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcScaleSpecified {
            get {
                return this.calcScaleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.calcScaleField = default(double?);
                }
            }
        }
    }
}
