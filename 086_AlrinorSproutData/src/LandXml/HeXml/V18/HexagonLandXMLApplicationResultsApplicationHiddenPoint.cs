using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks />
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationHiddenPoint : ApplicationType {

        private string hiddenPointIDField;

        private double hiddenPointMeasToleranceField;

        private bool hiddenPointMeasToleranceFieldSpecified;

        private string hiddenPointNoReflectorsField;

        private double hiddenPointRodLengthField;

        private bool hiddenPointRodLengthFieldSpecified;

        private string hiddenPointAux1IDField;

        private string hiddenPointAux2IDField;

        private string hiddenPointAux3IDField;

        private double hiddenPointAzimuthR1R2Field;

        private bool hiddenPointAzimuthR1R2FieldSpecified;

        private double hiddenPointDistR1R2Field;

        private bool hiddenPointDistR1R2FieldSpecified;

        private double hiddenPointDistR1R3Field;

        private bool hiddenPointDistR1R3FieldSpecified;

        /// <remarks />
        [XmlAttribute()]
        public string HiddenPointID {
            get {
                return this.hiddenPointIDField;
            }
            set {
                this.hiddenPointIDField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double HiddenPointMeasTolerance {
            get {
                return this.hiddenPointMeasToleranceField;
            }
            set {
                this.hiddenPointMeasToleranceField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool HiddenPointMeasToleranceSpecified {
            get {
                return this.hiddenPointMeasToleranceFieldSpecified;
            }
            set {
                this.hiddenPointMeasToleranceFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute(DataType = "integer")]
        public string HiddenPointNoReflectors {
            get {
                return this.hiddenPointNoReflectorsField;
            }
            set {
                this.hiddenPointNoReflectorsField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double HiddenPointRodLength {
            get {
                return this.hiddenPointRodLengthField;
            }
            set {
                this.hiddenPointRodLengthField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool HiddenPointRodLengthSpecified {
            get {
                return this.hiddenPointRodLengthFieldSpecified;
            }
            set {
                this.hiddenPointRodLengthFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public string HiddenPointAux1ID {
            get {
                return this.hiddenPointAux1IDField;
            }
            set {
                this.hiddenPointAux1IDField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public string HiddenPointAux2ID {
            get {
                return this.hiddenPointAux2IDField;
            }
            set {
                this.hiddenPointAux2IDField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public string HiddenPointAux3ID {
            get {
                return this.hiddenPointAux3IDField;
            }
            set {
                this.hiddenPointAux3IDField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double HiddenPointAzimuthR1R2 {
            get {
                return this.hiddenPointAzimuthR1R2Field;
            }
            set {
                this.hiddenPointAzimuthR1R2Field = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool HiddenPointAzimuthR1R2Specified {
            get {
                return this.hiddenPointAzimuthR1R2FieldSpecified;
            }
            set {
                this.hiddenPointAzimuthR1R2FieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double HiddenPointDistR1R2 {
            get {
                return this.hiddenPointDistR1R2Field;
            }
            set {
                this.hiddenPointDistR1R2Field = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool HiddenPointDistR1R2Specified {
            get {
                return this.hiddenPointDistR1R2FieldSpecified;
            }
            set {
                this.hiddenPointDistR1R2FieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double HiddenPointDistR1R3 {
            get {
                return this.hiddenPointDistR1R3Field;
            }
            set {
                this.hiddenPointDistR1R3Field = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool HiddenPointDistR1R3Specified {
            get {
                return this.hiddenPointDistR1R3FieldSpecified;
            }
            set {
                this.hiddenPointDistR1R3FieldSpecified = value;
            }
        }
    }
}
