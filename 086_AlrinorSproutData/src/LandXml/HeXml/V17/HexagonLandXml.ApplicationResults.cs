namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointID {
            get {
                return this.hiddenPointIDField;
            }
            set {
                this.hiddenPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointMeasTolerance {
            get {
                return this.hiddenPointMeasToleranceField;
            }
            set {
                this.hiddenPointMeasToleranceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointMeasToleranceSpecified {
            get {
                return this.hiddenPointMeasToleranceFieldSpecified;
            }
            set {
                this.hiddenPointMeasToleranceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string HiddenPointNoReflectors {
            get {
                return this.hiddenPointNoReflectorsField;
            }
            set {
                this.hiddenPointNoReflectorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointRodLength {
            get {
                return this.hiddenPointRodLengthField;
            }
            set {
                this.hiddenPointRodLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointRodLengthSpecified {
            get {
                return this.hiddenPointRodLengthFieldSpecified;
            }
            set {
                this.hiddenPointRodLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux1ID {
            get {
                return this.hiddenPointAux1IDField;
            }
            set {
                this.hiddenPointAux1IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux2ID {
            get {
                return this.hiddenPointAux2IDField;
            }
            set {
                this.hiddenPointAux2IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HiddenPointAux3ID {
            get {
                return this.hiddenPointAux3IDField;
            }
            set {
                this.hiddenPointAux3IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointAzimuthR1R2 {
            get {
                return this.hiddenPointAzimuthR1R2Field;
            }
            set {
                this.hiddenPointAzimuthR1R2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointAzimuthR1R2Specified {
            get {
                return this.hiddenPointAzimuthR1R2FieldSpecified;
            }
            set {
                this.hiddenPointAzimuthR1R2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointDistR1R2 {
            get {
                return this.hiddenPointDistR1R2Field;
            }
            set {
                this.hiddenPointDistR1R2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointDistR1R2Specified {
            get {
                return this.hiddenPointDistR1R2FieldSpecified;
            }
            set {
                this.hiddenPointDistR1R2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HiddenPointDistR1R3 {
            get {
                return this.hiddenPointDistR1R3Field;
            }
            set {
                this.hiddenPointDistR1R3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HiddenPointDistR1R3Specified {
            get {
                return this.hiddenPointDistR1R3FieldSpecified;
            }
            set {
                this.hiddenPointDistR1R3FieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CheckRecPtPointID {
            get {
                return this.checkRecPtPointIDField;
            }
            set {
                this.checkRecPtPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CheckRecPtStationID {
            get {
                return this.checkRecPtStationIDField;
            }
            set {
                this.checkRecPtStationIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtCalcAzimuth {
            get {
                return this.checkRecPtCalcAzimuthField;
            }
            set {
                this.checkRecPtCalcAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtCalcAzimuthSpecified {
            get {
                return this.checkRecPtCalcAzimuthFieldSpecified;
            }
            set {
                this.checkRecPtCalcAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtCalcHtDiff {
            get {
                return this.checkRecPtCalcHtDiffField;
            }
            set {
                this.checkRecPtCalcHtDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtCalcHtDiffSpecified {
            get {
                return this.checkRecPtCalcHtDiffFieldSpecified;
            }
            set {
                this.checkRecPtCalcHtDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtCalcHzDist {
            get {
                return this.checkRecPtCalcHzDistField;
            }
            set {
                this.checkRecPtCalcHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtCalcHzDistSpecified {
            get {
                return this.checkRecPtCalcHzDistFieldSpecified;
            }
            set {
                this.checkRecPtCalcHzDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtDeltaAzimuth {
            get {
                return this.checkRecPtDeltaAzimuthField;
            }
            set {
                this.checkRecPtDeltaAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtDeltaAzimuthSpecified {
            get {
                return this.checkRecPtDeltaAzimuthFieldSpecified;
            }
            set {
                this.checkRecPtDeltaAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtDeltaHtDiff {
            get {
                return this.checkRecPtDeltaHtDiffField;
            }
            set {
                this.checkRecPtDeltaHtDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtDeltaHtDiffSpecified {
            get {
                return this.checkRecPtDeltaHtDiffFieldSpecified;
            }
            set {
                this.checkRecPtDeltaHtDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtDeltaHzDist {
            get {
                return this.checkRecPtDeltaHzDistField;
            }
            set {
                this.checkRecPtDeltaHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtDeltaHzDistSpecified {
            get {
                return this.checkRecPtDeltaHzDistFieldSpecified;
            }
            set {
                this.checkRecPtDeltaHzDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasAzimuth {
            get {
                return this.checkRecPtMeasAzimuthField;
            }
            set {
                this.checkRecPtMeasAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtMeasAzimuthSpecified {
            get {
                return this.checkRecPtMeasAzimuthFieldSpecified;
            }
            set {
                this.checkRecPtMeasAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasAngleRight {
            get {
                return this.checkRecPtMeasAngleRightField;
            }
            set {
                this.checkRecPtMeasAngleRightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtMeasAngleRightSpecified {
            get {
                return this.checkRecPtMeasAngleRightFieldSpecified;
            }
            set {
                this.checkRecPtMeasAngleRightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasVAngle {
            get {
                return this.checkRecPtMeasVAngleField;
            }
            set {
                this.checkRecPtMeasVAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtMeasVAngleSpecified {
            get {
                return this.checkRecPtMeasVAngleFieldSpecified;
            }
            set {
                this.checkRecPtMeasVAngleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasHtDiff {
            get {
                return this.checkRecPtMeasHtDiffField;
            }
            set {
                this.checkRecPtMeasHtDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtMeasHtDiffSpecified {
            get {
                return this.checkRecPtMeasHtDiffFieldSpecified;
            }
            set {
                this.checkRecPtMeasHtDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasHzDist {
            get {
                return this.checkRecPtMeasHzDistField;
            }
            set {
                this.checkRecPtMeasHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtMeasHzDistSpecified {
            get {
                return this.checkRecPtMeasHzDistFieldSpecified;
            }
            set {
                this.checkRecPtMeasHzDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckRecPtMeasSlopeDist {
            get {
                return this.checkRecPtMeasSlopeDistField;
            }
            set {
                this.checkRecPtMeasSlopeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckRecPtMeasSlopeDistSpecified {
            get {
                return this.checkRecPtMeasSlopeDistFieldSpecified;
            }
            set {
                this.checkRecPtMeasSlopeDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationSetsOfAnglesList : SOACommon {
    }
}
