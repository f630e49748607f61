namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyTPSCorrection
    {
        private string instrumentDetailsIDField;

        private string uniqueIDField;

        private double? referenceRadiusField;

        private double? offsetCentralMeridianField;

        private double? scaleFactorCentralMeridianField;

        private double? dryTemperatureField;

        private double? wetTemperatureField;

        private double? pressureField;

        private decimal? refractionCoefficientField;

        private double? atmosphericPPMField;

        private double? projectionPPMField;

        private double? heightReductionPPMField;

        private double? individualPPMField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID
        {
            get => this.instrumentDetailsIDField;
            set => this.instrumentDetailsIDField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID
        {
            get => this.uniqueIDField;
            set => this.uniqueIDField = value;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double referenceRadius
        {
            get => this.referenceRadiusField ?? 0;
            set => this.referenceRadiusField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceRadiusSpecified
        {
            get => this.referenceRadiusField.HasValue;
            set
            {
                if (value == false)
                {
                    this.referenceRadiusField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetCentralMeridian
        {
            get => this.offsetCentralMeridianField ?? 0;
            set => this.offsetCentralMeridianField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetCentralMeridianSpecified
        {
            get => this.offsetCentralMeridianField.HasValue;
            set
            {
                if (value == false)
                {
                    this.offsetCentralMeridianField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleFactorCentralMeridian
        {
            get => this.scaleFactorCentralMeridianField ?? 0;
            set => this.scaleFactorCentralMeridianField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scaleFactorCentralMeridianSpecified
        {
            get => this.scaleFactorCentralMeridianField.HasValue;
            set
            {
                if (value == false)
                {
                    this.scaleFactorCentralMeridianField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dryTemperature
        {
            get => this.dryTemperatureField ?? 0;
            set => this.dryTemperatureField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dryTemperatureSpecified
        {
            get => this.dryTemperatureField.HasValue;
            set
            {
                if (value == false)
                {
                    this.dryTemperatureField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wetTemperature
        {
            get => this.wetTemperatureField ?? 0;
            set => this.wetTemperatureField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wetTemperatureSpecified
        {
            get => this.wetTemperatureField.HasValue;
            set
            {
                if (value == false)
                {
                    this.wetTemperatureField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pressure
        {
            get => this.pressureField ?? 0;
            set => this.pressureField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pressureSpecified
        {
            get => this.pressureField.HasValue;
            set
            {
                if (value == false)
                {
                    this.pressureField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal refractionCoefficient
        {
            get => this.refractionCoefficientField ?? 0;
            set => this.refractionCoefficientField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractionCoefficientSpecified
        {
            get => this.refractionCoefficientField.HasValue;
            set
            {
                if (value == false)
                {
                    this.refractionCoefficientField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double atmosphericPPM
        {
            get => this.atmosphericPPMField ?? 0;
            set => this.atmosphericPPMField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atmosphericPPMSpecified
        {
            get => this.atmosphericPPMField.HasValue;
            set
            {
                if (value == false)
                {
                    this.atmosphericPPMField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double projectionPPM
        {
            get => this.projectionPPMField ?? 0;
            set => this.projectionPPMField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectionPPMSpecified
        {
            get => this.projectionPPMField.HasValue;
            set
            {
                if (value == false)
                {
                    this.projectionPPMField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double heightReductionPPM
        {
            get => this.heightReductionPPMField ?? 0;
            set => this.heightReductionPPMField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightReductionPPMSpecified
        {
            get => this.heightReductionPPMField.HasValue;
            set
            {
                if (value == false)
                {
                    this.heightReductionPPMField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double individualPPM
        {
            get => this.individualPPMField ?? 0;
            set => this.individualPPMField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool individualPPMSpecified
        {
            get => this.individualPPMField.HasValue;
            set
            {
                if (value == false)
                {
                    this.individualPPMField = null;
                }
            }
        }
    }
}
