namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint : ApplicationType
    {
        private string checkRecPtPointIDField;

        private string checkRecPtStationIDField;

        private double? checkRecPtCalcAzimuthField;

        private double? checkRecPtCalcHtDiffField;

        private double? checkRecPtCalcHzDistField;

        private double? checkRecPtDeltaAzimuthField;

        private double? checkRecPtDeltaHtDiffField;

        private double? checkRecPtDeltaHzDistField;

        private double? checkRecPtMeasAzimuthField;

        private double? checkRecPtMeasAngleRightField;

        private double? checkRecPtMeasVAngleField;

        private double? checkRecPtMeasHtDiffField;

        private double? checkRecPtMeasHzDistField;

        private double? checkRecPtMeasSlopeDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CheckRecPtPointID
        {
            get
            {
                return this.checkRecPtPointIDField;
            }
            set
            {
                this.checkRecPtPointIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CheckRecPtStationID
        {
            get
            {
                return this.checkRecPtStationIDField;
            }
            set
            {
                this.checkRecPtStationIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtCalcAzimuth
        {
            get
            {
                if ((this.checkRecPtCalcAzimuthField.HasValue == true))
                {
                    return this.checkRecPtCalcAzimuthField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtCalcAzimuthField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtCalcAzimuthSpecified
        {
            get
            {
                return this.checkRecPtCalcAzimuthField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtCalcAzimuthField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtCalcHtDiff
        {
            get
            {
                if ((this.checkRecPtCalcHtDiffField.HasValue == true))
                {
                    return this.checkRecPtCalcHtDiffField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtCalcHtDiffField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtCalcHtDiffSpecified
        {
            get
            {
                return this.checkRecPtCalcHtDiffField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtCalcHtDiffField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtCalcHzDist
        {
            get
            {
                if ((this.checkRecPtCalcHzDistField.HasValue == true))
                {
                    return this.checkRecPtCalcHzDistField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtCalcHzDistField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtCalcHzDistSpecified
        {
            get
            {
                return this.checkRecPtCalcHzDistField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtCalcHzDistField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtDeltaAzimuth
        {
            get
            {
                if ((this.checkRecPtDeltaAzimuthField.HasValue == true))
                {
                    return this.checkRecPtDeltaAzimuthField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtDeltaAzimuthField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtDeltaAzimuthSpecified
        {
            get
            {
                return this.checkRecPtDeltaAzimuthField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtDeltaAzimuthField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtDeltaHtDiff
        {
            get
            {
                if ((this.checkRecPtDeltaHtDiffField.HasValue == true))
                {
                    return this.checkRecPtDeltaHtDiffField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtDeltaHtDiffField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtDeltaHtDiffSpecified
        {
            get
            {
                return this.checkRecPtDeltaHtDiffField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtDeltaHtDiffField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtDeltaHzDist
        {
            get
            {
                if ((this.checkRecPtDeltaHzDistField.HasValue == true))
                {
                    return this.checkRecPtDeltaHzDistField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtDeltaHzDistField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtDeltaHzDistSpecified
        {
            get
            {
                return this.checkRecPtDeltaHzDistField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtDeltaHzDistField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasAzimuth
        {
            get
            {
                if ((this.checkRecPtMeasAzimuthField.HasValue == true))
                {
                    return this.checkRecPtMeasAzimuthField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtMeasAzimuthField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtMeasAzimuthSpecified
        {
            get
            {
                return this.checkRecPtMeasAzimuthField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtMeasAzimuthField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasAngleRight
        {
            get
            {
                if ((this.checkRecPtMeasAngleRightField.HasValue == true))
                {
                    return this.checkRecPtMeasAngleRightField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtMeasAngleRightField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtMeasAngleRightSpecified
        {
            get
            {
                return this.checkRecPtMeasAngleRightField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtMeasAngleRightField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasVAngle
        {
            get
            {
                if ((this.checkRecPtMeasVAngleField.HasValue == true))
                {
                    return this.checkRecPtMeasVAngleField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtMeasVAngleField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtMeasVAngleSpecified
        {
            get
            {
                return this.checkRecPtMeasVAngleField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtMeasVAngleField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasHtDiff
        {
            get
            {
                if ((this.checkRecPtMeasHtDiffField.HasValue == true))
                {
                    return this.checkRecPtMeasHtDiffField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtMeasHtDiffField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtMeasHtDiffSpecified
        {
            get
            {
                return this.checkRecPtMeasHtDiffField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtMeasHtDiffField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasHzDist
        {
            get
            {
                if ((this.checkRecPtMeasHzDistField.HasValue == true))
                {
                    return this.checkRecPtMeasHzDistField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtMeasHzDistField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtMeasHzDistSpecified
        {
            get
            {
                return this.checkRecPtMeasHzDistField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtMeasHzDistField = default;
                        break;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasSlopeDist
        {
            get
            {
                if ((this.checkRecPtMeasSlopeDistField.HasValue == true))
                {
                    return this.checkRecPtMeasSlopeDistField.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.checkRecPtMeasSlopeDistField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool CheckRecPtMeasSlopeDistSpecified
        {
            get
            {
                return this.checkRecPtMeasSlopeDistField.HasValue;
            }
            set
            {
                switch (value)
                {
                    case false:
                        this.checkRecPtMeasSlopeDistField = default;
                        break;
                }
            }
        }
    }
}
