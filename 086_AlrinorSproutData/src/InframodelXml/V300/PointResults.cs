using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class PointResults
    {
        private PointType targetPointField;

        private object[] itemsField;

        private string setupIDField;

        private string targetSetupIDField;

        private double meanHorizAngleField;

        private bool meanHorizAngleFieldSpecified;

        private double horizStdDeviationField;

        private bool horizStdDeviationFieldSpecified;

        private double meanzenithAngleField;

        private bool meanzenithAngleFieldSpecified;

        private double vertStdDeviationField;

        private bool vertStdDeviationFieldSpecified;

        private double meanSlopeDistanceField;

        private bool meanSlopeDistanceFieldSpecified;

        private double slopeDistanceStdDeviationField;

        private bool slopeDistanceStdDeviationFieldSpecified;

        public PointResults()
        {
            targetPointField = new PointType();
        }

        [XmlElement(Order = 0)]
        public PointType TargetPoint
        {
            get
            {
                return targetPointField;
            }
            set
            {
                targetPointField = value;
            }
        }

        [XmlElement("Feature", typeof(FeatureType), Order = 1)]
        [XmlElement("FieldNote", typeof(FieldNote), Order = 1)]
        public object[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string setupID
        {
            get
            {
                return setupIDField;
            }
            set
            {
                setupIDField = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string targetSetupID
        {
            get
            {
                return targetSetupIDField;
            }
            set
            {
                targetSetupIDField = value;
            }
        }

        [XmlAttribute]
        public double meanHorizAngle
        {
            get
            {
                return meanHorizAngleField;
            }
            set
            {
                meanHorizAngleField = value;
            }
        }

        [XmlIgnore]
        public bool meanHorizAngleSpecified
        {
            get
            {
                return meanHorizAngleFieldSpecified;
            }
            set
            {
                meanHorizAngleFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double horizStdDeviation
        {
            get
            {
                return horizStdDeviationField;
            }
            set
            {
                horizStdDeviationField = value;
            }
        }

        [XmlIgnore]
        public bool horizStdDeviationSpecified
        {
            get
            {
                return horizStdDeviationFieldSpecified;
            }
            set
            {
                horizStdDeviationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double meanzenithAngle
        {
            get
            {
                return meanzenithAngleField;
            }
            set
            {
                meanzenithAngleField = value;
            }
        }

        [XmlIgnore]
        public bool meanzenithAngleSpecified
        {
            get
            {
                return meanzenithAngleFieldSpecified;
            }
            set
            {
                meanzenithAngleFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double vertStdDeviation
        {
            get
            {
                return vertStdDeviationField;
            }
            set
            {
                vertStdDeviationField = value;
            }
        }

        [XmlIgnore]
        public bool vertStdDeviationSpecified
        {
            get
            {
                return vertStdDeviationFieldSpecified;
            }
            set
            {
                vertStdDeviationFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double meanSlopeDistance
        {
            get
            {
                return meanSlopeDistanceField;
            }
            set
            {
                meanSlopeDistanceField = value;
            }
        }

        [XmlIgnore]
        public bool meanSlopeDistanceSpecified
        {
            get
            {
                return meanSlopeDistanceFieldSpecified;
            }
            set
            {
                meanSlopeDistanceFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double slopeDistanceStdDeviation
        {
            get
            {
                return slopeDistanceStdDeviationField;
            }
            set
            {
                slopeDistanceStdDeviationField = value;
            }
        }

        [XmlIgnore]
        public bool slopeDistanceStdDeviationSpecified
        {
            get
            {
                return slopeDistanceStdDeviationFieldSpecified;
            }
            set
            {
                slopeDistanceStdDeviationFieldSpecified = value;
            }
        }

        public bool TargetPointSpecified => !Equals(targetPointField, null);

        public bool ItemsSpecified => !Equals(itemsField, null);

        public bool setupIDSpecified => !Equals(setupIDField, null);

        public bool targetSetupIDSpecified => !Equals(targetSetupIDField, null);
    }
}
