using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.instrument-vendor.example/AlrinorXml/1.0")]
    [DesignerCategory("code")]
    public class AlrinorXmlJobTpsMeasurement
    {
        private string pointIdField;
        private double hzCircleField;
        private bool hzCircleFieldSpecified;
        private double verticalAngleField;
        private bool verticalAngleFieldSpecified;
        private double slopeDistanceField;
        private bool slopeDistanceFieldSpecified;
        private double horizontalDistanceField;
        private bool horizontalDistanceFieldSpecified;
        private double heightDifferenceField;
        private bool heightDifferenceFieldSpecified;
        private boolType hzCircleActiveField;
        private boolType verticalAngleActiveField;
        private boolType slopeDistanceActiveField;
        private boolType horizontalDistanceActiveField;
        private boolType heightDifferenceActiveField;
        private double reflectorHeightField;
        private bool reflectorHeightFieldSpecified;
        private boolType hzCorrectionOnField;
        private double prismConstField;
        private bool prismConstFieldSpecified;
        private uint numberOfMeasurementsField;
        private bool numberOfMeasurementsFieldSpecified;
        private double signalStrengthField;
        private bool signalStrengthFieldSpecified;
        private double sDevHzCircleField;
        private bool sDevHzCircleFieldSpecified;
        private double sDevVerticalAngleField;
        private bool sDevVerticalAngleFieldSpecified;
        private double sDevSlopeDistanceField;
        private bool sDevSlopeDistanceFieldSpecified;
        private double sDevHorizontalDistanceField;
        private bool sDevHorizontalDistanceFieldSpecified;
        private double sDevHeightDifferenceField;
        private bool sDevHeightDifferenceFieldSpecified;
        private double ppmCorrectionField;
        private bool ppmCorrectionFieldSpecified;
        private DateTime dateField;
        private bool dateFieldSpecified;
        private DateTime timeField;
        private bool timeFieldSpecified;

        [XmlAttribute]
        public string PointId
        {
            get { return this.pointIdField; }
            set { this.pointIdField = value; }
        }

        [XmlAttribute]
        public double HzCircle
        {
            get { return this.hzCircleField; }
            set { this.hzCircleField = value; }
        }

        [XmlIgnore]
        public bool HzCircleSpecified
        {
            get { return this.hzCircleFieldSpecified; }
            set { this.hzCircleFieldSpecified = value; }
        }

        [XmlAttribute]
        public double VerticalAngle
        {
            get { return this.verticalAngleField; }
            set { this.verticalAngleField = value; }
        }

        [XmlIgnore]
        public bool VerticalAngleSpecified
        {
            get { return this.verticalAngleFieldSpecified; }
            set { this.verticalAngleFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SlopeDistance
        {
            get { return this.slopeDistanceField; }
            set { this.slopeDistanceField = value; }
        }

        [XmlIgnore]
        public bool SlopeDistanceSpecified
        {
            get { return this.slopeDistanceFieldSpecified; }
            set { this.slopeDistanceFieldSpecified = value; }
        }

        [XmlAttribute]
        public double HorizontalDistance
        {
            get { return this.horizontalDistanceField; }
            set { this.horizontalDistanceField = value; }
        }

        [XmlIgnore]
        public bool HorizontalDistanceSpecified
        {
            get { return this.horizontalDistanceFieldSpecified; }
            set { this.horizontalDistanceFieldSpecified = value; }
        }

        [XmlAttribute]
        public double HeightDifference
        {
            get { return this.heightDifferenceField; }
            set { this.heightDifferenceField = value; }
        }

        [XmlIgnore]
        public bool HeightDifferenceSpecified
        {
            get { return this.heightDifferenceFieldSpecified; }
            set { this.heightDifferenceFieldSpecified = value; }
        }

        [XmlAttribute]
        [DefaultValue(boolType.Yes)]
        public boolType HzCircleActive
        {
            get { return this.hzCircleActiveField; }
            set { this.hzCircleActiveField = value; }
        }

        [XmlAttribute]
        [DefaultValue(boolType.Yes)]
        public boolType VerticalAngleActive
        {
            get { return this.verticalAngleActiveField; }
            set { this.verticalAngleActiveField = value; }
        }

        [XmlAttribute]
        [DefaultValue(boolType.Yes)]
        public boolType SlopeDistanceActive
        {
            get { return this.slopeDistanceActiveField; }
            set { this.slopeDistanceActiveField = value; }
        }

        [XmlAttribute]
        [DefaultValue(boolType.Yes)]
        public boolType HorizontalDistanceActive
        {
            get { return this.horizontalDistanceActiveField; }
            set { this.horizontalDistanceActiveField = value; }
        }

        [XmlAttribute]
        [DefaultValue(boolType.Yes)]
        public boolType HeightDifferenceActive
        {
            get { return this.heightDifferenceActiveField; }
            set { this.heightDifferenceActiveField = value; }
        }

        [XmlAttribute]
        public double ReflectorHeight
        {
            get { return this.reflectorHeightField; }
            set { this.reflectorHeightField = value; }
        }

        [XmlIgnore]
        public bool ReflectorHeightSpecified
        {
            get { return this.reflectorHeightFieldSpecified; }
            set { this.reflectorHeightFieldSpecified = value; }
        }

        [XmlAttribute]
        [DefaultValue(boolType.Yes)]
        public boolType HzCorrectionOn
        {
            get { return this.hzCorrectionOnField; }
            set { this.hzCorrectionOnField = value; }
        }

        [XmlAttribute]
        public double PrismConst
        {
            get { return this.prismConstField; }
            set { this.prismConstField = value; }
        }

        [XmlIgnore]
        public bool PrismConstSpecified
        {
            get { return this.prismConstFieldSpecified; }
            set { this.prismConstFieldSpecified = value; }
        }

        [CLSCompliant(false)]
        [XmlAttribute]
        public uint NumberOfMeasurements
        {
            get { return this.numberOfMeasurementsField; }
            set { this.numberOfMeasurementsField = value; }
        }

        [XmlIgnore]
        public bool NumberOfMeasurementsSpecified
        {
            get { return this.numberOfMeasurementsFieldSpecified; }
            set { this.numberOfMeasurementsFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SignalStrength
        {
            get { return this.signalStrengthField; }
            set { this.signalStrengthField = value; }
        }

        [XmlIgnore]
        public bool SignalStrengthSpecified
        {
            get { return this.signalStrengthFieldSpecified; }
            set { this.signalStrengthFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SDevHzCircle
        {
            get { return this.sDevHzCircleField; }
            set { this.sDevHzCircleField = value; }
        }

        [XmlIgnore]
        public bool SDevHzCircleSpecified
        {
            get { return this.sDevHzCircleFieldSpecified; }
            set { this.sDevHzCircleFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SDevVerticalAngle
        {
            get { return this.sDevVerticalAngleField; }
            set { this.sDevVerticalAngleField = value; }
        }

        [XmlIgnore]
        public bool SDevVerticalAngleSpecified
        {
            get { return this.sDevVerticalAngleFieldSpecified; }
            set { this.sDevVerticalAngleFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SDevSlopeDistance
        {
            get { return this.sDevSlopeDistanceField; }
            set { this.sDevSlopeDistanceField = value; }
        }

        [XmlIgnore]
        public bool SDevSlopeDistanceSpecified
        {
            get { return this.sDevSlopeDistanceFieldSpecified; }
            set { this.sDevSlopeDistanceFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SDevHorizontalDistance
        {
            get { return this.sDevHorizontalDistanceField; }
            set { this.sDevHorizontalDistanceField = value; }
        }

        [XmlIgnore]
        public bool SDevHorizontalDistanceSpecified
        {
            get { return this.sDevHorizontalDistanceFieldSpecified; }
            set { this.sDevHorizontalDistanceFieldSpecified = value; }
        }

        [XmlAttribute]
        public double SDevHeightDifference
        {
            get { return this.sDevHeightDifferenceField; }
            set { this.sDevHeightDifferenceField = value; }
        }

        [XmlIgnore]
        public bool SDevHeightDifferenceSpecified
        {
            get { return this.sDevHeightDifferenceFieldSpecified; }
            set { this.sDevHeightDifferenceFieldSpecified = value; }
        }

        [XmlAttribute]
        public double PpmCorrection
        {
            get { return this.ppmCorrectionField; }
            set { this.ppmCorrectionField = value; }
        }

        [XmlIgnore]
        public bool PpmCorrectionSpecified
        {
            get { return this.ppmCorrectionFieldSpecified; }
            set { this.ppmCorrectionFieldSpecified = value; }
        }

        [XmlAttribute(DataType = "date")]
        public DateTime Date
        {
            get { return this.dateField; }
            set { this.dateField = value; }
        }

        [XmlIgnore]
        public bool DateSpecified
        {
            get { return this.dateFieldSpecified; }
            set { this.dateFieldSpecified = value; }
        }

        [XmlAttribute(DataType = "time")]
        public DateTime Time
        {
            get { return this.timeField; }
            set { this.timeField = value; }
        }

        [XmlIgnore]
        public bool TimeSpecified
        {
            get { return this.timeFieldSpecified; }
            set { this.timeFieldSpecified = value; }
        }
    }
}
