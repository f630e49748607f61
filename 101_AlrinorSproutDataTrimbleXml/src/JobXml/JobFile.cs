#pragma warning disable 1591

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class MTA
    {
        
        private double horizontalCircleField;
        
        private bool horizontalCircleFieldSpecified;
        
        private string verticalCircleField;
        
        private string eDMDistanceField;
        
        private string horizontalCircleStandardErrorField;
        
        private string verticalCircleStandardErrorField;
        
        private string eDMDistanceStandardErrorField;
        
        private string numberOfHorizontalAnglesField;
        
        private string numberOfVerticalAnglesField;
        
        private string numberOfDistancesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double HorizontalCircle {
            get {
                return this.horizontalCircleField;
            }
            set {
                this.horizontalCircleField = value;
                this.horizontalCircleFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalCircle {
            get {
                return this.verticalCircleField;
            }
            set {
                this.verticalCircleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDMDistance {
            get {
                return this.eDMDistanceField;
            }
            set {
                this.eDMDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalCircleStandardError {
            get {
                return this.horizontalCircleStandardErrorField;
            }
            set {
                this.horizontalCircleStandardErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalCircleStandardError {
            get {
                return this.verticalCircleStandardErrorField;
            }
            set {
                this.verticalCircleStandardErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDMDistanceStandardError {
            get {
                return this.eDMDistanceStandardErrorField;
            }
            set {
                this.eDMDistanceStandardErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfHorizontalAngles {
            get {
                return this.numberOfHorizontalAnglesField;
            }
            set {
                this.numberOfHorizontalAnglesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfVerticalAngles {
            get {
                return this.numberOfVerticalAnglesField;
            }
            set {
                this.numberOfVerticalAnglesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfDistances {
            get {
                return this.numberOfDistancesField;
            }
            set {
                this.numberOfDistancesField = value;
            }
        }
        
        /// <remarks/>
        public bool HorizontalCircleSpecified {
            get {
                return this.horizontalCircleFieldSpecified;
            }
        }
        
        /// <remarks/>
        public bool VerticalCircleSpecified {
            get {
                return !object.Equals(this.verticalCircleField, null);
            }
        }
        
        /// <remarks/>
        public bool EDMDistanceSpecified {
            get {
                return !object.Equals(this.eDMDistanceField, null);
            }
        }
        
        /// <remarks/>
        public bool HorizontalCircleStandardErrorSpecified {
            get {
                return !object.Equals(this.horizontalCircleStandardErrorField, null);
            }
        }
        
        /// <remarks/>
        public bool VerticalCircleStandardErrorSpecified {
            get {
                return !object.Equals(this.verticalCircleStandardErrorField, null);
            }
        }
        
        /// <remarks/>
        public bool EDMDistanceStandardErrorSpecified {
            get {
                return !object.Equals(this.eDMDistanceStandardErrorField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfHorizontalAnglesSpecified {
            get {
                return !object.Equals(this.numberOfHorizontalAnglesField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfVerticalAnglesSpecified {
            get {
                return !object.Equals(this.numberOfVerticalAnglesField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfDistancesSpecified {
            get {
                return !object.Equals(this.numberOfDistancesField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class LevelObservations {
        
        private LevelData[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LevelData")]
        public LevelData[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class LevelData {
        
        private string loopIDField;
        
        private string targetIDField;
        
        private levelMethodType levelMethodField;
        
        private double upperWireField;
        
        private bool upperWireFieldSpecified;
        
        private double centreWireField;
        
        private bool centreWireFieldSpecified;
        
        private double lowerWireField;
        
        private bool lowerWireFieldSpecified;
        
        private double stadiaConstantField;
        
        private bool stadiaConstantFieldSpecified;
        
        private double verticalReadingField;
        
        private bool verticalReadingFieldSpecified;
        
        private double horizontalDistanceField;
        
        private bool horizontalDistanceFieldSpecified;
        
        private double face1VerticalCircleField;
        
        private bool face1VerticalCircleFieldSpecified;
        
        private double face1EDMDistanceField;
        
        private bool face1EDMDistanceFieldSpecified;
        
        private double face2VerticalCircleField;
        
        private bool face2VerticalCircleFieldSpecified;
        
        private double face2EDMDistanceField;
        
        private bool face2EDMDistanceFieldSpecified;
        
        private string numberOfMeasurementsField;
        
        private double standardDeviationField;
        
        private bool standardDeviationFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LoopID {
            get {
                return this.loopIDField;
            }
            set {
                this.loopIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TargetID {
            get {
                return this.targetIDField;
            }
            set {
                this.targetIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public levelMethodType LevelMethod {
            get {
                return this.levelMethodField;
            }
            set {
                this.levelMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double UpperWire {
            get {
                return this.upperWireField;
            }
            set {
                this.upperWireField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperWireSpecified {
            get {
                return this.upperWireFieldSpecified;
            }
            set {
                this.upperWireFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double CentreWire {
            get {
                return this.centreWireField;
            }
            set {
                this.centreWireField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CentreWireSpecified {
            get {
                return this.centreWireFieldSpecified;
            }
            set {
                this.centreWireFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double LowerWire {
            get {
                return this.lowerWireField;
            }
            set {
                this.lowerWireField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerWireSpecified {
            get {
                return this.lowerWireFieldSpecified;
            }
            set {
                this.lowerWireFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double StadiaConstant {
            get {
                return this.stadiaConstantField;
            }
            set {
                this.stadiaConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StadiaConstantSpecified {
            get {
                return this.stadiaConstantFieldSpecified;
            }
            set {
                this.stadiaConstantFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VerticalReading {
            get {
                return this.verticalReadingField;
            }
            set {
                this.verticalReadingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalReadingSpecified {
            get {
                return this.verticalReadingFieldSpecified;
            }
            set {
                this.verticalReadingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double HorizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalDistanceSpecified {
            get {
                return this.horizontalDistanceFieldSpecified;
            }
            set {
                this.horizontalDistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Face1VerticalCircle {
            get {
                return this.face1VerticalCircleField;
            }
            set {
                this.face1VerticalCircleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Face1VerticalCircleSpecified {
            get {
                return this.face1VerticalCircleFieldSpecified;
            }
            set {
                this.face1VerticalCircleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Face1EDMDistance {
            get {
                return this.face1EDMDistanceField;
            }
            set {
                this.face1EDMDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Face1EDMDistanceSpecified {
            get {
                return this.face1EDMDistanceFieldSpecified;
            }
            set {
                this.face1EDMDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Face2VerticalCircle {
            get {
                return this.face2VerticalCircleField;
            }
            set {
                this.face2VerticalCircleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Face2VerticalCircleSpecified {
            get {
                return this.face2VerticalCircleFieldSpecified;
            }
            set {
                this.face2VerticalCircleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Face2EDMDistance {
            get {
                return this.face2EDMDistanceField;
            }
            set {
                this.face2EDMDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Face2EDMDistanceSpecified {
            get {
                return this.face2EDMDistanceFieldSpecified;
            }
            set {
                this.face2EDMDistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfMeasurements {
            get {
                return this.numberOfMeasurementsField;
            }
            set {
                this.numberOfMeasurementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double StandardDeviation {
            get {
                return this.standardDeviationField;
            }
            set {
                this.standardDeviationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StandardDeviationSpecified {
            get {
                return this.standardDeviationFieldSpecified;
            }
            set {
                this.standardDeviationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool LoopIDSpecified {
            get {
                return !object.Equals(this.loopIDField, null);
            }
        }
        
        /// <remarks/>
        public bool TargetIDSpecified {
            get {
                return !object.Equals(this.targetIDField, null);
            }
        }
        
        /// <remarks/>
        public bool LevelMethodSpecified {
            get {
                return !object.Equals(this.levelMethodField, null);
            }
        }

        /// <remarks/>
        public bool NumberOfMeasurementsSpecified {
            get {
                return !object.Equals(this.numberOfMeasurementsField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class ReducedLevelData {
        
        private string loopIDField;
        
        private levelPointType pointTypeField;
        
        private double verticalReadingField;

        private double backSightElevationField;
        
        private bool backSightElevationFieldSpecified;
        
        private double instrumentAxisElevationField;
        
        private bool instrumentAxisElevationFieldSpecified;
        
        private double foreSightElevationField;
        
        private bool foreSightElevationFieldSpecified;
        
        private string horizontalDistanceField;
        
        private string numberOfMeasurementsField;
        
        private double standardDeviationField;
        
        private bool standardDeviationFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LoopID {
            get {
                return this.loopIDField;
            }
            set {
                this.loopIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public levelPointType PointType {
            get {
                return this.pointTypeField;
            }
            set {
                this.pointTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VerticalReading {
            get {
                return this.verticalReadingField;
            }
            set {
                this.verticalReadingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double BackSightElevation {
            get {
                return this.backSightElevationField;
            }
            set {
                this.backSightElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackSightElevationSpecified {
            get {
                return this.backSightElevationFieldSpecified;
            }
            set {
                this.backSightElevationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double InstrumentAxisElevation {
            get {
                return this.instrumentAxisElevationField;
            }
            set {
                this.instrumentAxisElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstrumentAxisElevationSpecified {
            get {
                return this.instrumentAxisElevationFieldSpecified;
            }
            set {
                this.instrumentAxisElevationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ForeSightElevation {
            get {
                return this.foreSightElevationField;
            }
            set {
                this.foreSightElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForeSightElevationSpecified {
            get {
                return this.foreSightElevationFieldSpecified;
            }
            set {
                this.foreSightElevationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfMeasurements {
            get {
                return this.numberOfMeasurementsField;
            }
            set {
                this.numberOfMeasurementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double StandardDeviation {
            get {
                return this.standardDeviationField;
            }
            set {
                this.standardDeviationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StandardDeviationSpecified {
            get {
                return this.standardDeviationFieldSpecified;
            }
            set {
                this.standardDeviationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool LoopIDSpecified {
            get {
                return !object.Equals(this.loopIDField, null);
            }
        }
        
        /// <remarks/>
        public bool PointTypeSpecified {
            get {
                return !object.Equals(this.pointTypeField, null);
            }
        }
        
        /// <remarks/>
        public bool VerticalReadingSpecified {
            get {
                return !object.Equals(this.verticalReadingField, null);
            }
        }

        /// <remarks/>
        public bool HorizontalDistanceSpecified {
            get {
                return !object.Equals(this.horizontalDistanceField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfMeasurementsSpecified {
            get {
                return !object.Equals(this.numberOfMeasurementsField, null);
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class ReducedLevelDataRecord {
        
        private string loopIDField;

        private string pointObservedField;

        private sightType sightTypeField;

        private levelMethodType levelMethodField;

        private bool levelMethodFieldSpecified;

        private levelPointType pointTypeField;
                
        private double verticalReadingField;
        
        private double backSightElevationField;
        
        private bool backSightElevationFieldSpecified;
        
        private double instrumentAxisElevationField;
        
        private bool instrumentAxisElevationFieldSpecified;
        
        private double foreSightElevationField;
        
        private bool foreSightElevationFieldSpecified;

        private LevelData[] levelObservationsField;

        private string horizontalDistanceField;
        
        private string numberOfMeasurementsField;
        
        private double standardDeviationField;
        
        private bool standardDeviationFieldSpecified;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LoopID {
            get {
                return this.loopIDField;
            }
            set {
                this.loopIDField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointObserved
        {
            get
            {
                return this.pointObservedField;
            }
            set
            {
                this.pointObservedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sightType SightType {
            get {
                return this.sightTypeField;
            }
            set {
                this.sightTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public levelMethodType LevelMethod {
            get {
                return this.levelMethodField;
            }
            set {
                this.levelMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LevelMethodSpecified {
            get {
                return this.levelMethodFieldSpecified;
            }
            set {
                this.levelMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public levelPointType PointType {
            get {
                return this.pointTypeField;
            }
            set {
                this.pointTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double VerticalReading {
            get {
                return this.verticalReadingField;
            }
            set {
                this.verticalReadingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double BackSightElevation {
            get {
                return this.backSightElevationField;
            }
            set {
                this.backSightElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackSightElevationSpecified {
            get {
                return this.backSightElevationFieldSpecified;
            }
            set {
                this.backSightElevationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double InstrumentAxisElevation {
            get {
                return this.instrumentAxisElevationField;
            }
            set {
                this.instrumentAxisElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstrumentAxisElevationSpecified {
            get {
                return this.instrumentAxisElevationFieldSpecified;
            }
            set {
                this.instrumentAxisElevationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ForeSightElevation {
            get {
                return this.foreSightElevationField;
            }
            set {
                this.foreSightElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForeSightElevationSpecified {
            get {
                return this.foreSightElevationFieldSpecified;
            }
            set {
                this.foreSightElevationFieldSpecified = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("LevelData", IsNullable=false)]
        public LevelData[] LevelObservations
        {
            get
            {
                return this.levelObservationsField;
            }
            set
            {
                this.levelObservationsField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfMeasurements {
            get {
                return this.numberOfMeasurementsField;
            }
            set {
                this.numberOfMeasurementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double StandardDeviation {
            get {
                return this.standardDeviationField;
            }
            set {
                this.standardDeviationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StandardDeviationSpecified {
            get {
                return this.standardDeviationFieldSpecified;
            }
            set {
                this.standardDeviationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        public bool LoopIDSpecified {
            get {
                return !object.Equals(this.loopIDField, null);
            }
        }

        /// <remarks/>
        public bool PointObservedSpecified
        {
            get
            {
                return !object.Equals(this.pointObservedField, null);
            }
        }

        /// <remarks/>
        public bool SightTypeSpecified
        {
            get
            {
                return !object.Equals(this.sightTypeField, null);
            }
        }

        /// <remarks/>
        public bool PointTypeSpecified {
            get {
                return !object.Equals(this.pointTypeField, null);
            }
        }
        
        /// <remarks/>
        public bool VerticalReadingSpecified {
            get {
                return !object.Equals(this.verticalReadingField, null);
            }
        }
        /// <remarks/>
        public bool LevelObservationsSpecified
        {
            get
            {
                return !object.Equals(this.levelObservationsField, null);
            }
        }
        
        /// <remarks/>
        public bool HorizontalDistanceSpecified {
            get {
                return !object.Equals(this.horizontalDistanceField, null);
            }
        }
        
        /// <remarks/>
        public bool NumberOfMeasurementsSpecified {
            get {
                return !object.Equals(this.numberOfMeasurementsField, null);
            }
        }
        
        /// <remarks/>
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        /// <remarks/>
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }

    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class ReducedLevelObsReferences {
        
        private string reducedLevelBacksightIdField;
        
        private string reducedLevelForesightIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReducedLevelBacksightId {
            get {
                return this.reducedLevelBacksightIdField;
            }
            set {
                this.reducedLevelBacksightIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReducedLevelForesightId {
            get {
                return this.reducedLevelForesightIdField;
            }
            set {
                this.reducedLevelForesightIdField = value;
            }
        }
        
        /// <remarks/>
        public bool ReducedLevelBacksightIdSpecified {
            get {
                return !object.Equals(this.reducedLevelBacksightIdField, null);
            }
        }
        
        /// <remarks/>
        public bool ReducedLevelForesightIdSpecified {
            get {
                return !object.Equals(this.reducedLevelForesightIdField, null);
            }
        }
    }
}

#pragma warning restore 1591
