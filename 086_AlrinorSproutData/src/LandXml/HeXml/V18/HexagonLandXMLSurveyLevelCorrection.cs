using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyLevelCorrection
    {
        private string instrumentDetailsIDField;

        private string uniqueIDField;

        private double collimationErrorField;

        private bool collimationErrorFieldSpecified;

        private bool earthCurvatureField;

        private bool earthCurvatureFieldSpecified;

        private double expansionCoeffField;

        private bool expansionCoeffFieldSpecified;

        private double calibrationTemperatureField;

        private bool calibrationTemperatureFieldSpecified;

        public HexagonLandXMLSurveyLevelCorrection()
        {
            this.earthCurvatureField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID
        {
            get
            {
                return this.instrumentDetailsIDField;
            }
            set
            {
                this.instrumentDetailsIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID
        {
            get
            {
                return this.uniqueIDField;
            }
            set
            {
                this.uniqueIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double collimationError
        {
            get
            {
                return this.collimationErrorField;
            }
            set
            {
                this.collimationErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collimationErrorSpecified
        {
            get
            {
                return this.collimationErrorFieldSpecified;
            }
            set
            {
                this.collimationErrorFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool earthCurvature
        {
            get
            {
                return this.earthCurvatureField;
            }
            set
            {
                this.earthCurvatureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool earthCurvatureSpecified
        {
            get
            {
                return this.earthCurvatureFieldSpecified;
            }
            set
            {
                this.earthCurvatureFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double expansionCoeff
        {
            get
            {
                return this.expansionCoeffField;
            }
            set
            {
                this.expansionCoeffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expansionCoeffSpecified
        {
            get
            {
                return this.expansionCoeffFieldSpecified;
            }
            set
            {
                this.expansionCoeffFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calibrationTemperature
        {
            get
            {
                return this.calibrationTemperatureField;
            }
            set
            {
                this.calibrationTemperatureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calibrationTemperatureSpecified
        {
            get
            {
                return this.calibrationTemperatureFieldSpecified;
            }
            set
            {
                this.calibrationTemperatureFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double temperature { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string instrumentDetailsRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractionCoef { get; set; }
    }
}
