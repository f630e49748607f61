using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class CrossSects
    {
        private CrossSect[] crossSectField;

        private FeatureType[] featureField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private xsVolCalcMethodType calcMethodField;

        private bool calcMethodFieldSpecified;

        private bool curveCorrectionField;

        private bool curveCorrectionFieldSpecified;

        private double swellFactorField;

        private bool swellFactorFieldSpecified;

        private double shrinkFactorField;

        private bool shrinkFactorFieldSpecified;

        [XmlElement("CrossSect", Order = 0)]
        public CrossSect[] CrossSect
        {
            get
            {
                return crossSectField;
            }
            set
            {
                crossSectField = value;
            }
        }

        [XmlElement("Feature", Order = 1)]
        public FeatureType[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        [XmlAttribute]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        [XmlAttribute]
        public stateType state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        [XmlIgnore]
        public bool stateSpecified
        {
            get
            {
                return stateFieldSpecified;
            }
            set
            {
                stateFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public xsVolCalcMethodType calcMethod
        {
            get
            {
                return calcMethodField;
            }
            set
            {
                calcMethodField = value;
            }
        }

        [XmlIgnore]
        public bool calcMethodSpecified
        {
            get
            {
                return calcMethodFieldSpecified;
            }
            set
            {
                calcMethodFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public bool curveCorrection
        {
            get
            {
                return curveCorrectionField;
            }
            set
            {
                curveCorrectionField = value;
            }
        }

        [XmlIgnore]
        public bool curveCorrectionSpecified
        {
            get
            {
                return curveCorrectionFieldSpecified;
            }
            set
            {
                curveCorrectionFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double swellFactor
        {
            get
            {
                return swellFactorField;
            }
            set
            {
                swellFactorField = value;
            }
        }

        [XmlIgnore]
        public bool swellFactorSpecified
        {
            get
            {
                return swellFactorFieldSpecified;
            }
            set
            {
                swellFactorFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double shrinkFactor
        {
            get
            {
                return shrinkFactorField;
            }
            set
            {
                shrinkFactorField = value;
            }
        }

        [XmlIgnore]
        public bool shrinkFactorSpecified
        {
            get
            {
                return shrinkFactorFieldSpecified;
            }
            set
            {
                shrinkFactorFieldSpecified = value;
            }
        }

        public bool CrossSectSpecified => !object.Equals(crossSectField, null);

        public bool FeatureSpecified => !object.Equals(featureField, null);

        public bool descSpecified => !object.Equals(descField, null);

        public bool nameSpecified => !object.Equals(nameField, null);
    }
}
