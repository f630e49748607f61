namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationSetsOfAngles : ApplicationType
    {
        private string sOAJobNameField;
        private bool? sOAAutoSurveyPointsField;
        private string sOANumberOfSetsField;
        private string sOANumberOfPointsField;
        private string sOACurrentSetNumberField;
        private string sOAPointIDField;
        private string sOAComputedPointIDField;
        private string sOAPointRoleField;
        private double? sOAMeanErrorField;
        private double? sOASingleErrorField;
        private double? sOAAverageField;
        private double? sOAMeanObservationField;
        private double? sOAResidualField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAJobName
        {
            get
            {
                return this.sOAJobNameField;
            }
            set
            {
                this.sOAJobNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SOAAutoSurveyPoints
        {
            get
            {
                if (this.sOAAutoSurveyPointsField != null)
                {
                    return ((bool)(this.sOAAutoSurveyPointsField));
                }

                return false;
            }
            set
            {
                this.sOAAutoSurveyPointsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAutoSurveyPointsSpecified
        {
            get
            {
                return this.sOAAutoSurveyPointsField != null;
            }
            set
            {
                if (!value)
                {
                    this.sOAAutoSurveyPointsField = default;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string SOANumberOfSets
        {
            get
            {
                return this.sOANumberOfSetsField;
            }
            set
            {
                this.sOANumberOfSetsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string SOANumberOfPoints
        {
            get
            {
                return this.sOANumberOfPointsField;
            }
            set
            {
                this.sOANumberOfPointsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string SOACurrentSetNumber
        {
            get
            {
                return this.sOACurrentSetNumberField;
            }
            set
            {
                this.sOACurrentSetNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAPointID
        {
            get
            {
                return this.sOAPointIDField;
            }
            set
            {
                this.sOAPointIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAComputedPointID
        {
            get
            {
                return this.sOAComputedPointIDField;
            }
            set
            {
                this.sOAComputedPointIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAPointRole
        {
            get
            {
                return this.sOAPointRoleField;
            }
            set
            {
                this.sOAPointRoleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanError
        {
            get
            {
                if (this.sOAMeanErrorField != null)
                {
                    return ((double)(this.sOAMeanErrorField));
                }

                return 0;
            }
            set
            {
                this.sOAMeanErrorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanErrorSpecified
        {
            get
            {
                return this.sOAMeanErrorField != null;
            }
            set
            {
                if (!value)
                {
                    this.sOAMeanErrorField = default;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOASingleError
        {
            get
            {
                if (this.sOASingleErrorField != null)
                {
                    return ((double)(this.sOASingleErrorField));
                }

                return 0;
            }
            set
            {
                this.sOASingleErrorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOASingleErrorSpecified
        {
            get
            {
                return this.sOASingleErrorField != null;
            }
            set
            {
                if (!value)
                {
                    this.sOASingleErrorField = default;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAAverage
        {
            get
            {
                if (this.sOAAverageField != null)
                {
                    return ((double)(this.sOAAverageField));
                }

                return 0;
            }
            set
            {
                this.sOAAverageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAverageSpecified
        {
            get
            {
                return this.sOAAverageField != null;
            }
            set
            {
                if (!value)
                {
                    this.sOAAverageField = default;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanObservation
        {
            get
            {
                if (this.sOAMeanObservationField != null)
                {
                    return ((double)(this.sOAMeanObservationField));
                }

                return 0;
            }
            set
            {
                this.sOAMeanObservationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanObservationSpecified
        {
            get
            {
                return this.sOAMeanObservationField != null;
            }
            set
            {
                if (!value)
                {
                    this.sOAMeanObservationField = default;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAResidual
        {
            get
            {
                if (this.sOAResidualField != null)
                {
                    return ((double)(this.sOAResidualField));
                }

                return 0;
            }
            set
            {
                this.sOAResidualField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAResidualSpecified
        {
            get
            {
                return this.sOAResidualField != null;
            }
            set
            {
                if (!value)
                {
                    this.sOAResidualField = default;
                }
            }
        }
    }
}
