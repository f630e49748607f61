namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult
    {

        private object itemField;

        private string uniqueIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("OrientateObjectResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults), Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults
    {

        private BacksightResultsType[] backsightResultsField;

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResultsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order = 0)]
        public BacksightResultsType[] BacksightResults
        {
            get
            {
                return this.backsightResultsField;
            }
            set
            {
                this.backsightResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightResults
        {
            get
            {
                return this.heightResultsField;
            }
            set
            {
                this.heightResultsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults : HeightResultsType
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults
    {

        private double deltaHzDistField;

        private double deltaHgtField;

        private double deltaSlopeDistField;

        private bool deltaSlopeDistFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHzDist
        {
            get
            {
                return this.deltaHzDistField;
            }
            set
            {
                this.deltaHzDistField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHgt
        {
            get
            {
                return this.deltaHgtField;
            }
            set
            {
                this.deltaHgtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaSlopeDist
        {
            get
            {
                return this.deltaSlopeDistField;
            }
            set
            {
                this.deltaSlopeDistField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSlopeDistSpecified
        {
            get
            {
                return this.deltaSlopeDistFieldSpecified;
            }
            set
            {
                this.deltaSlopeDistFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
    {

        private BacksightResultsType[] backsightResultsField;

        private OrientationResultsType orientationResultsField;

        private HeightResultsType heightResultsField;

        private bool useHgtTransferField;

        private bool scaleUsedField;

        private double calcScaleField;

        private bool calcScaleFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order = 0)]
        public BacksightResultsType[] BacksightResults
        {
            get
            {
                return this.backsightResultsField;
            }
            set
            {
                this.backsightResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public OrientationResultsType OrientationResults
        {
            get
            {
                return this.orientationResultsField;
            }
            set
            {
                this.orientationResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public HeightResultsType HeightResults
        {
            get
            {
                return this.heightResultsField;
            }
            set
            {
                this.heightResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useHgtTransfer
        {
            get
            {
                return this.useHgtTransferField;
            }
            set
            {
                this.useHgtTransferField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed
        {
            get
            {
                return this.scaleUsedField;
            }
            set
            {
                this.scaleUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calcScale
        {
            get
            {
                return this.calcScaleField;
            }
            set
            {
                this.calcScaleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcScaleSpecified
        {
            get
            {
                return this.calcScaleFieldSpecified;
            }
            set
            {
                this.calcScaleFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults
    {

        private BacksightResultsType[] backsightResultsField;

        private OrientationResultsType orientationResultsField;

        private StationResultsType stationResultsField;

        private bool scaleUsedField;

        private double rotationXField;

        private double rotationYField;

        private double rotationZField;

        private double rotationOriginalXField;

        private double rotationOriginalYField;

        private double rotationOriginalZField;

        private double shiftdXField;

        private double shiftdYField;

        private double shiftdZField;

        private double scaleField;

        private double stdDevRotationXField;

        private double stdDevRotationYField;

        private double stdDevRotationZField;

        private double stdDevRotationOriginalXField;

        private double stdDevRotationOriginalYField;

        private double stdDevRotationOriginalZField;

        private double stdDevShiftdXField;

        private double stdDevShiftdYField;

        private double stdDevShiftdZField;

        private double stdDevScaleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order = 0)]
        public BacksightResultsType[] BacksightResults
        {
            get
            {
                return this.backsightResultsField;
            }
            set
            {
                this.backsightResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public OrientationResultsType OrientationResults
        {
            get
            {
                return this.orientationResultsField;
            }
            set
            {
                this.orientationResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public StationResultsType StationResults
        {
            get
            {
                return this.stationResultsField;
            }
            set
            {
                this.stationResultsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool scaleUsed
        {
            get
            {
                return this.scaleUsedField;
            }
            set
            {
                this.scaleUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationX
        {
            get
            {
                return this.rotationXField;
            }
            set
            {
                this.rotationXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationY
        {
            get
            {
                return this.rotationYField;
            }
            set
            {
                this.rotationYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationZ
        {
            get
            {
                return this.rotationZField;
            }
            set
            {
                this.rotationZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalX
        {
            get
            {
                return this.rotationOriginalXField;
            }
            set
            {
                this.rotationOriginalXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalY
        {
            get
            {
                return this.rotationOriginalYField;
            }
            set
            {
                this.rotationOriginalYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalZ
        {
            get
            {
                return this.rotationOriginalZField;
            }
            set
            {
                this.rotationOriginalZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdX
        {
            get
            {
                return this.shiftdXField;
            }
            set
            {
                this.shiftdXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdY
        {
            get
            {
                return this.shiftdYField;
            }
            set
            {
                this.shiftdYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdZ
        {
            get
            {
                return this.shiftdZField;
            }
            set
            {
                this.shiftdZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale
        {
            get
            {
                return this.scaleField;
            }
            set
            {
                this.scaleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationX
        {
            get
            {
                return this.stdDevRotationXField;
            }
            set
            {
                this.stdDevRotationXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationY
        {
            get
            {
                return this.stdDevRotationYField;
            }
            set
            {
                this.stdDevRotationYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationZ
        {
            get
            {
                return this.stdDevRotationZField;
            }
            set
            {
                this.stdDevRotationZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationOriginalX
        {
            get
            {
                return this.stdDevRotationOriginalXField;
            }
            set
            {
                this.stdDevRotationOriginalXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationOriginalY
        {
            get
            {
                return this.stdDevRotationOriginalYField;
            }
            set
            {
                this.stdDevRotationOriginalYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevRotationOriginalZ
        {
            get
            {
                return this.stdDevRotationOriginalZField;
            }
            set
            {
                this.stdDevRotationOriginalZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevShiftdX
        {
            get
            {
                return this.stdDevShiftdXField;
            }
            set
            {
                this.stdDevShiftdXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevShiftdY
        {
            get
            {
                return this.stdDevShiftdYField;
            }
            set
            {
                this.stdDevShiftdYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevShiftdZ
        {
            get
            {
                return this.stdDevShiftdZField;
            }
            set
            {
                this.stdDevShiftdZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevScale
        {
            get
            {
                return this.stdDevScaleField;
            }
            set
            {
                this.stdDevScaleField = value;
            }
        }
    }
}
