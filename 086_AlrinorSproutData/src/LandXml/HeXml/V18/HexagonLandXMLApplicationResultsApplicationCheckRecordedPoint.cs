namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks />
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint : ApplicationType {

        private string checkRecPtPointIDField;

        private string checkRecPtStationIDField;

        private double checkRecPtCalcAzimuthField;

        private bool checkRecPtCalcAzimuthFieldSpecified;

        private double checkRecPtCalcHtDiffField;

        private bool checkRecPtCalcHtDiffFieldSpecified;

        private double checkRecPtCalcHzDistField;

        private bool checkRecPtCalcHzDistFieldSpecified;

        private double checkRecPtDeltaAzimuthField;

        private bool checkRecPtDeltaAzimuthFieldSpecified;

        private double checkRecPtDeltaHtDiffField;

        private bool checkRecPtDeltaHtDiffFieldSpecified;

        private double checkRecPtDeltaHzDistField;

        private bool checkRecPtDeltaHzDistFieldSpecified;

        private double checkRecPtMeasAzimuthField;

        private bool checkRecPtMeasAzimuthFieldSpecified;

        private double checkRecPtMeasAngleRightField;

        private bool checkRecPtMeasAngleRightFieldSpecified;

        private double checkRecPtMeasVAngleField;

        private bool checkRecPtMeasVAngleFieldSpecified;

        private double checkRecPtMeasHtDiffField;

        private bool checkRecPtMeasHtDiffFieldSpecified;

        private double checkRecPtMeasHzDistField;

        private bool checkRecPtMeasHzDistFieldSpecified;

        private double checkRecPtMeasSlopeDistField;

        private bool checkRecPtMeasSlopeDistFieldSpecified;

        private double targetHeightField;

        private bool targetHeightFieldSpecified;

        /// <remarks />
        [XmlAttribute()]
        public string CheckRecPtPointID {
            get {
                return this.checkRecPtPointIDField;
            }
            set {
                this.checkRecPtPointIDField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public string CheckRecPtStationID {
            get {
                return this.checkRecPtStationIDField;
            }
            set {
                this.checkRecPtStationIDField = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtCalcAzimuth {
            get {
                return this.checkRecPtCalcAzimuthField;
            }
            set {
                this.checkRecPtCalcAzimuthField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtCalcAzimuthSpecified {
            get {
                return this.checkRecPtCalcAzimuthFieldSpecified;
            }
            set {
                this.checkRecPtCalcAzimuthFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtCalcHtDiff {
            get {
                return this.checkRecPtCalcHtDiffField;
            }
            set {
                this.checkRecPtCalcHtDiffField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtCalcHtDiffSpecified {
            get {
                return this.checkRecPtCalcHtDiffFieldSpecified;
            }
            set {
                this.checkRecPtCalcHtDiffFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtCalcHzDist {
            get {
                return this.checkRecPtCalcHzDistField;
            }
            set {
                this.checkRecPtCalcHzDistField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtCalcHzDistSpecified {
            get {
                return this.checkRecPtCalcHzDistFieldSpecified;
            }
            set {
                this.checkRecPtCalcHzDistFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtDeltaAzimuth {
            get {
                return this.checkRecPtDeltaAzimuthField;
            }
            set {
                this.checkRecPtDeltaAzimuthField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtDeltaAzimuthSpecified {
            get {
                return this.checkRecPtDeltaAzimuthFieldSpecified;
            }
            set {
                this.checkRecPtDeltaAzimuthFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtDeltaHtDiff {
            get {
                return this.checkRecPtDeltaHtDiffField;
            }
            set {
                this.checkRecPtDeltaHtDiffField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtDeltaHtDiffSpecified {
            get {
                return this.checkRecPtDeltaHtDiffFieldSpecified;
            }
            set {
                this.checkRecPtDeltaHtDiffFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtDeltaHzDist {
            get {
                return this.checkRecPtDeltaHzDistField;
            }
            set {
                this.checkRecPtDeltaHzDistField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtDeltaHzDistSpecified {
            get {
                return this.checkRecPtDeltaHzDistFieldSpecified;
            }
            set {
                this.checkRecPtDeltaHzDistFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtMeasAzimuth {
            get {
                return this.checkRecPtMeasAzimuthField;
            }
            set {
                this.checkRecPtMeasAzimuthField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtMeasAzimuthSpecified {
            get {
                return this.checkRecPtMeasAzimuthFieldSpecified;
            }
            set {
                this.checkRecPtMeasAzimuthFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtMeasAngleRight {
            get {
                return this.checkRecPtMeasAngleRightField;
            }
            set {
                this.checkRecPtMeasAngleRightField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtMeasAngleRightSpecified {
            get {
                return this.checkRecPtMeasAngleRightFieldSpecified;
            }
            set {
                this.checkRecPtMeasAngleRightFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtMeasVAngle {
            get {
                return this.checkRecPtMeasVAngleField;
            }
            set {
                this.checkRecPtMeasVAngleField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtMeasVAngleSpecified {
            get {
                return this.checkRecPtMeasVAngleFieldSpecified;
            }
            set {
                this.checkRecPtMeasVAngleFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtMeasHtDiff {
            get {
                return this.checkRecPtMeasHtDiffField;
            }
            set {
                this.checkRecPtMeasHtDiffField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtMeasHtDiffSpecified {
            get {
                return this.checkRecPtMeasHtDiffFieldSpecified;
            }
            set {
                this.checkRecPtMeasHtDiffFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtMeasHzDist {
            get {
                return this.checkRecPtMeasHzDistField;
            }
            set {
                this.checkRecPtMeasHzDistField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtMeasHzDistSpecified {
            get {
                return this.checkRecPtMeasHzDistFieldSpecified;
            }
            set {
                this.checkRecPtMeasHzDistFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double CheckRecPtMeasSlopeDist {
            get {
                return this.checkRecPtMeasSlopeDistField;
            }
            set {
                this.checkRecPtMeasSlopeDistField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool CheckRecPtMeasSlopeDistSpecified {
            get {
                return this.checkRecPtMeasSlopeDistFieldSpecified;
            }
            set {
                this.checkRecPtMeasSlopeDistFieldSpecified = value;
            }
        }

        /// <remarks />
        [XmlAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
    }
}
