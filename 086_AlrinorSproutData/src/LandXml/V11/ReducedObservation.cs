namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class ReducedObservation
    {
        private PointType targetPointField;

        private OffsetVals offsetValsField;

        private object[] itemsField;

        private purposeType purposeField;

        private bool purposeFieldSpecified;

        private string setupIDField;

        private string targetSetupIDField;

        private string setIDField;

        private double targetHeightField;

        private bool targetHeightFieldSpecified;

        private double azimuthField;

        private bool azimuthFieldSpecified;

        private double horizDistanceField;

        private bool horizDistanceFieldSpecified;

        private double vertDistanceField;

        private bool vertDistanceFieldSpecified;

        private double horizAngleField;

        private bool horizAngleFieldSpecified;

        private double slopeDistanceField;

        private bool slopeDistanceFieldSpecified;

        private double zenithAngleField;

        private bool zenithAngleFieldSpecified;

        private string equipmentUsedField;

        private double azimuthAccuracyField;

        private bool azimuthAccuracyFieldSpecified;

        private double distanceAccuracyField;

        private bool distanceAccuracyFieldSpecified;

        private System.DateTime dateField;

        private bool dateFieldSpecified;

        private string distanceTypeField;

        private string azimuthTypeField;

        private string adoptedAzimuthSurveyField;

        private string adoptedDistancmiviLorField;

        private string distanceAccClassField;

        private string azimuthAccClassField;

        private double azimuthAdoptionFactorField;

        private bool azimuthAdoptionFactorFieldSpecified;

        private double distanceAdoptionFactorField;

        private bool distanceAdoptionFactorFieldSpecified;

        private string[] coordGeomRefsField;

        private string nameField;

        private string descField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private string oIDField;

        private string mSLDistanceField;

        private string spherDistanceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified
        {
            get
            {
                return this.purposeFieldSpecified;
            }
            set
            {
                this.purposeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string setupID
        {
            get
            {
                return this.setupIDField;
            }
            set
            {
                this.setupIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string targetSetupID
        {
            get
            {
                return this.targetSetupIDField;
            }
            set
            {
                this.targetSetupIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID
        {
            get
            {
                return this.setIDField;
            }
            set
            {
                this.setIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight
        {
            get
            {
                return this.targetHeightField;
            }
            set
            {
                this.targetHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified
        {
            get
            {
                return this.targetHeightFieldSpecified;
            }
            set
            {
                this.targetHeightFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertDistance
        {
            get
            {
                return this.vertDistanceField;
            }
            set
            {
                this.vertDistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertDistanceSpecified
        {
            get
            {
                return this.vertDistanceFieldSpecified;
            }
            set
            {
                this.vertDistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle
        {
            get
            {
                return this.horizAngleField;
            }
            set
            {
                this.horizAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified
        {
            get
            {
                return this.horizAngleFieldSpecified;
            }
            set
            {
                this.horizAngleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistance
        {
            get
            {
                return this.slopeDistanceField;
            }
            set
            {
                this.slopeDistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceSpecified
        {
            get
            {
                return this.slopeDistanceFieldSpecified;
            }
            set
            {
                this.slopeDistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle
        {
            get
            {
                return this.zenithAngleField;
            }
            set
            {
                this.zenithAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified
        {
            get
            {
                return this.zenithAngleFieldSpecified;
            }
            set
            {
                this.zenithAngleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string equipmentUsed
        {
            get
            {
                return this.equipmentUsedField;
            }
            set
            {
                this.equipmentUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAccuracy
        {
            get
            {
                return this.azimuthAccuracyField;
            }
            set
            {
                this.azimuthAccuracyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAccuracySpecified
        {
            get
            {
                return this.azimuthAccuracyFieldSpecified;
            }
            set
            {
                this.azimuthAccuracyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceAccuracy
        {
            get
            {
                return this.distanceAccuracyField;
            }
            set
            {
                this.distanceAccuracyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceAccuracySpecified
        {
            get
            {
                return this.distanceAccuracyFieldSpecified;
            }
            set
            {
                this.distanceAccuracyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified
        {
            get
            {
                return this.dateFieldSpecified;
            }
            set
            {
                this.dateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distanceType
        {
            get
            {
                return this.distanceTypeField;
            }
            set
            {
                this.distanceTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuthType
        {
            get
            {
                return this.azimuthTypeField;
            }
            set
            {
                this.azimuthTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedAzimuthSurvey
        {
            get
            {
                return this.adoptedAzimuthSurveyField;
            }
            set
            {
                this.adoptedAzimuthSurveyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedDistancmiviLor
        {
            get
            {
                return this.adoptedDistancmiviLorField;
            }
            set
            {
                this.adoptedDistancmiviLorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distanceAccClass
        {
            get
            {
                return this.distanceAccClassField;
            }
            set
            {
                this.distanceAccClassField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuthAccClass
        {
            get
            {
                return this.azimuthAccClassField;
            }
            set
            {
                this.azimuthAccClassField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAdoptionFactor
        {
            get
            {
                return this.azimuthAdoptionFactorField;
            }
            set
            {
                this.azimuthAdoptionFactorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAdoptionFactorSpecified
        {
            get
            {
                return this.azimuthAdoptionFactorFieldSpecified;
            }
            set
            {
                this.azimuthAdoptionFactorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceAdoptionFactor
        {
            get
            {
                return this.distanceAdoptionFactorField;
            }
            set
            {
                this.distanceAdoptionFactorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceAdoptionFactorSpecified
        {
            get
            {
                return this.distanceAdoptionFactorFieldSpecified;
            }
            set
            {
                this.distanceAdoptionFactorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs
        {
            get
            {
                return this.coordGeomRefsField;
            }
            set
            {
                this.coordGeomRefsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID
        {
            get
            {
                return this.oIDField;
            }
            set
            {
                this.oIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MSLDistance
        {
            get
            {
                return this.mSLDistanceField;
            }
            set
            {
                this.mSLDistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spherDistance
        {
            get
            {
                return this.spherDistanceField;
            }
            set
            {
                this.spherDistanceField = value;
            }
        }
    }




}
