using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation
    {
        private PointType targetPointField;

        private OffsetVals offsetValsField;

        private FieldNote fieldNoteField;

        private purposeType purposeField;

        private System.DateTime timeStampField;

        private bool manualEnteredField;

        private bool manualEnteredFieldSpecified;

        private LevelMeasModeType measuredModeField;

        private bool measuredModeFieldSpecified;

        private double staffReadingField;

        private bool staffReadingFieldSpecified;

        private double horizDistanceField;

        private bool horizDistanceFieldSpecified;

        private double stdDevObsField;

        private bool stdDevObsFieldSpecified;

        private double stdDevMeanField;

        private bool stdDevMeanFieldSpecified;

        private double spreadField;

        private bool spreadFieldSpecified;

        private int numRepMeasurementsField;

        private bool numRepMeasurementsFieldSpecified;

        private double instTemperatureField;

        private bool instTemperatureFieldSpecified;

        private string levelCorrectionRefField;

        private double azimuthField;

        private bool azimuthFieldSpecified;

        private bool bReducedField;

        private bool bReducedFieldSpecified;

        private bool bStaffUpsideDownField;

        private bool bStaffUpsideDownFieldSpecified;

        public HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation()
        {
            this.manualEnteredField = false;
            this.bReducedField = false;
            this.bStaffUpsideDownField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint
        {
            get
            {
                return this.targetPointField;
            }
            set
            {
                this.targetPointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public OffsetVals OffsetVals
        {
            get
            {
                return this.offsetValsField;
            }
            set
            {
                this.offsetValsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public FieldNote FieldNote
        {
            get
            {
                return this.fieldNoteField;
            }
            set
            {
                this.fieldNoteField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose
        {
            get
            {
                return this.purposeField;
            }
            set
            {
                this.purposeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool manualEntered
        {
            get
            {
                return this.manualEnteredField;
            }
            set
            {
                this.manualEnteredField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualEnteredSpecified
        {
            get
            {
                return this.manualEnteredFieldSpecified;
            }
            set
            {
                this.manualEnteredFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LevelMeasModeType measuredMode
        {
            get
            {
                return this.measuredModeField;
            }
            set
            {
                this.measuredModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measuredModeSpecified
        {
            get
            {
                return this.measuredModeFieldSpecified;
            }
            set
            {
                this.measuredModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staffReading
        {
            get
            {
                return this.staffReadingField;
            }
            set
            {
                this.staffReadingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staffReadingSpecified
        {
            get
            {
                return this.staffReadingFieldSpecified;
            }
            set
            {
                this.staffReadingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDistance
        {
            get
            {
                return this.horizDistanceField;
            }
            set
            {
                this.horizDistanceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified
        {
            get
            {
                return this.horizDistanceFieldSpecified;
            }
            set
            {
                this.horizDistanceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevObs
        {
            get
            {
                return this.stdDevObsField;
            }
            set
            {
                this.stdDevObsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stdDevObsSpecified
        {
            get
            {
                return this.stdDevObsFieldSpecified;
            }
            set
            {
                this.stdDevObsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevMean
        {
            get
            {
                return this.stdDevMeanField;
            }
            set
            {
                this.stdDevMeanField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stdDevMeanSpecified
        {
            get
            {
                return this.stdDevMeanFieldSpecified;
            }
            set
            {
                this.stdDevMeanFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double spread
        {
            get
            {
                return this.spreadField;
            }
            set
            {
                this.spreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spreadSpecified
        {
            get
            {
                return this.spreadFieldSpecified;
            }
            set
            {
                this.spreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numRepMeasurements
        {
            get
            {
                return this.numRepMeasurementsField;
            }
            set
            {
                this.numRepMeasurementsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRepMeasurementsSpecified
        {
            get
            {
                return this.numRepMeasurementsFieldSpecified;
            }
            set
            {
                this.numRepMeasurementsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instTemperature
        {
            get
            {
                return this.instTemperatureField;
            }
            set
            {
                this.instTemperatureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instTemperatureSpecified
        {
            get
            {
                return this.instTemperatureFieldSpecified;
            }
            set
            {
                this.instTemperatureFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string levelCorrectionRef
        {
            get
            {
                return this.levelCorrectionRefField;
            }
            set
            {
                this.levelCorrectionRefField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth
        {
            get
            {
                return this.azimuthField;
            }
            set
            {
                this.azimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthSpecified
        {
            get
            {
                return this.azimuthFieldSpecified;
            }
            set
            {
                this.azimuthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bReduced
        {
            get
            {
                return this.bReducedField;
            }
            set
            {
                this.bReducedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bReducedSpecified
        {
            get
            {
                return this.bReducedFieldSpecified;
            }
            set
            {
                this.bReducedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bStaffUpsideDown
        {
            get
            {
                return this.bStaffUpsideDownField;
            }
            set
            {
                this.bStaffUpsideDownField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bStaffUpsideDownSpecified
        {
            get
            {
                return this.bStaffUpsideDownFieldSpecified;
            }
            set
            {
                this.bStaffUpsideDownFieldSpecified = value;
            }
        }
    }
}
