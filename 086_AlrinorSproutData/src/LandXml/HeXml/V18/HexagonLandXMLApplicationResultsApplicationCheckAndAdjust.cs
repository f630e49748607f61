using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationCheckAndAdjust : ApplicationType
    {
        private long checkAdjustCalibrationIDField;

        private bool checkAdjustCalibrationIDFieldSpecified;

        private double checkAdjustDateTimeField;

        private bool checkAdjustDateTimeFieldSpecified;

        private double checkAdjustInternalTempField;

        private bool checkAdjustInternalTempFieldSpecified;

        private string checkAdjustNoMeasField;

        private double checkAdjustCompLongitudinalIndexAccuracyField;

        private bool checkAdjustCompLongitudinalIndexAccuracyFieldSpecified;

        private double checkAdjustCompTransversalIndexAccuracyField;

        private bool checkAdjustCompTransversalIndexAccuracyFieldSpecified;

        private double checkAdjustATRHzErrorAccuracyField;

        private bool checkAdjustATRHzErrorAccuracyFieldSpecified;

        private double checkAdjustCollimHzErrorAccuracyField;

        private bool checkAdjustCollimHzErrorAccuracyFieldSpecified;

        private double checkAdjustTiltAxisErrorAccuracyField;

        private bool checkAdjustTiltAxisErrorAccuracyFieldSpecified;

        private double checkAdjustATRVErrorAccuracyField;

        private bool checkAdjustATRVErrorAccuracyFieldSpecified;

        private double checkAdjustVerticalIndexErrorAccuracyField;

        private bool checkAdjustVerticalIndexErrorAccuracyFieldSpecified;

        private double checkAdjustCompLongitudinalOldField;

        private bool checkAdjustCompLongitudinalOldFieldSpecified;

        private double checkAdjustCompTransversalOldField;

        private bool checkAdjustCompTransversalOldFieldSpecified;

        private double checkAdjustATRHzErrorOldField;

        private bool checkAdjustATRHzErrorOldFieldSpecified;

        private double checkAdjustCollimHzErrorOldField;

        private bool checkAdjustCollimHzErrorOldFieldSpecified;

        private double checkAdjustTiltAxisErrorOldField;

        private bool checkAdjustTiltAxisErrorOldFieldSpecified;

        private double checkAdjustATRVErrorOldField;

        private bool checkAdjustATRVErrorOldFieldSpecified;

        private double checkAdjustVerticalIndexErrorOldField;

        private bool checkAdjustVerticalIndexErrorOldFieldSpecified;

        private double checkAdjustOACHzOldField;

        private bool checkAdjustOACHzOldFieldSpecified;

        private double checkAdjustOACVOldField;

        private bool checkAdjustOACVOldFieldSpecified;

        private double checkAdjustOACHzAverageField;

        private bool checkAdjustOACHzAverageFieldSpecified;

        private double checkAdjustOACVAverageField;

        private bool checkAdjustOACVAverageFieldSpecified;
        
        /// <remarks/>
        [XmlAttribute()]
        public long CheckAdjustCalibrationID
        {
            get { return this.checkAdjustCalibrationIDField; }
            set { this.checkAdjustCalibrationIDField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCalibrationIDSpecified
        {
            get { return this.checkAdjustCalibrationIDFieldSpecified; }
            set { this.checkAdjustCalibrationIDFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustDateTime
        {
            get { return this.checkAdjustDateTimeField; }
            set { this.checkAdjustDateTimeField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustDateTimeSpecified
        {
            get { return this.checkAdjustDateTimeFieldSpecified; }
            set { this.checkAdjustDateTimeFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustInternalTemp
        {
            get { return this.checkAdjustInternalTempField; }
            set { this.checkAdjustInternalTempField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustInternalTempSpecified
        {
            get { return this.checkAdjustInternalTempFieldSpecified; }
            set { this.checkAdjustInternalTempFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string CheckAdjustNoMeas
        {
            get { return this.checkAdjustNoMeasField; }
            set { this.checkAdjustNoMeasField = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustCompLongitudinalIndexAccuracy
        {
            get { return this.checkAdjustCompLongitudinalIndexAccuracyField; }
            set { this.checkAdjustCompLongitudinalIndexAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCompLongitudinalIndexAccuracySpecified
        {
            get { return this.checkAdjustCompLongitudinalIndexAccuracyFieldSpecified; }
            set { this.checkAdjustCompLongitudinalIndexAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustCompTransversalIndexAccuracy
        {
            get { return this.checkAdjustCompTransversalIndexAccuracyField; }
            set { this.checkAdjustCompTransversalIndexAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCompTransversalIndexAccuracySpecified
        {
            get { return this.checkAdjustCompTransversalIndexAccuracyFieldSpecified; }
            set { this.checkAdjustCompTransversalIndexAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustATRHzErrorAccuracy
        {
            get { return this.checkAdjustATRHzErrorAccuracyField; }
            set { this.checkAdjustATRHzErrorAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustATRHzErrorAccuracySpecified
        {
            get { return this.checkAdjustATRHzErrorAccuracyFieldSpecified; }
            set { this.checkAdjustATRHzErrorAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustCollimHzErrorAccuracy
        {
            get { return this.checkAdjustCollimHzErrorAccuracyField; }
            set { this.checkAdjustCollimHzErrorAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCollimHzErrorAccuracySpecified
        {
            get { return this.checkAdjustCollimHzErrorAccuracyFieldSpecified; }
            set { this.checkAdjustCollimHzErrorAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustTiltAxisErrorAccuracy
        {
            get { return this.checkAdjustTiltAxisErrorAccuracyField; }
            set { this.checkAdjustTiltAxisErrorAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustTiltAxisErrorAccuracySpecified
        {
            get { return this.checkAdjustTiltAxisErrorAccuracyFieldSpecified; }
            set { this.checkAdjustTiltAxisErrorAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustATRVErrorAccuracy
        {
            get { return this.checkAdjustATRVErrorAccuracyField; }
            set { this.checkAdjustATRVErrorAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustATRVErrorAccuracySpecified
        {
            get { return this.checkAdjustATRVErrorAccuracyFieldSpecified; }
            set { this.checkAdjustATRVErrorAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustVerticalIndexErrorAccuracy
        {
            get { return this.checkAdjustVerticalIndexErrorAccuracyField; }
            set { this.checkAdjustVerticalIndexErrorAccuracyField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustVerticalIndexErrorAccuracySpecified
        {
            get { return this.checkAdjustVerticalIndexErrorAccuracyFieldSpecified; }
            set { this.checkAdjustVerticalIndexErrorAccuracyFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustCompLongitudinalOld
        {
            get { return this.checkAdjustCompLongitudinalOldField; }
            set { this.checkAdjustCompLongitudinalOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCompLongitudinalOldSpecified
        {
            get { return this.checkAdjustCompLongitudinalOldFieldSpecified; }
            set { this.checkAdjustCompLongitudinalOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustCompTransversalOld
        {
            get { return this.checkAdjustCompTransversalOldField; }
            set { this.checkAdjustCompTransversalOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCompTransversalOldSpecified
        {
            get { return this.checkAdjustCompTransversalOldFieldSpecified; }
            set { this.checkAdjustCompTransversalOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustATRHzErrorOld
        {
            get { return this.checkAdjustATRHzErrorOldField; }
            set { this.checkAdjustATRHzErrorOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustATRHzErrorOldSpecified
        {
            get { return this.checkAdjustATRHzErrorOldFieldSpecified; }
            set { this.checkAdjustATRHzErrorOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustCollimHzErrorOld
        {
            get { return this.checkAdjustCollimHzErrorOldField; }
            set { this.checkAdjustCollimHzErrorOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustCollimHzErrorOldSpecified
        {
            get { return this.checkAdjustCollimHzErrorOldFieldSpecified; }
            set { this.checkAdjustCollimHzErrorOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustTiltAxisErrorOld
        {
            get { return this.checkAdjustTiltAxisErrorOldField; }
            set { this.checkAdjustTiltAxisErrorOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustTiltAxisErrorOldSpecified
        {
            get { return this.checkAdjustTiltAxisErrorOldFieldSpecified; }
            set { this.checkAdjustTiltAxisErrorOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustATRVErrorOld
        {
            get { return this.checkAdjustATRVErrorOldField; }
            set { this.checkAdjustATRVErrorOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustATRVErrorOldSpecified
        {
            get { return this.checkAdjustATRVErrorOldFieldSpecified; }
            set { this.checkAdjustATRVErrorOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustVerticalIndexErrorOld
        {
            get { return this.checkAdjustVerticalIndexErrorOldField; }
            set { this.checkAdjustVerticalIndexErrorOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustVerticalIndexErrorOldSpecified
        {
            get { return this.checkAdjustVerticalIndexErrorOldFieldSpecified; }
            set { this.checkAdjustVerticalIndexErrorOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustOACHzOld
        {
            get { return this.checkAdjustOACHzOldField; }
            set { this.checkAdjustOACHzOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustOACHzOldSpecified
        {
            get { return this.checkAdjustOACHzOldFieldSpecified; }
            set { this.checkAdjustOACHzOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustOACVOld
        {
            get { return this.checkAdjustOACVOldField; }
            set { this.checkAdjustOACVOldField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustOACVOldSpecified
        {
            get { return this.checkAdjustOACVOldFieldSpecified; }
            set { this.checkAdjustOACVOldFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustOACHzAverage
        {
            get { return this.checkAdjustOACHzAverageField; }
            set { this.checkAdjustOACHzAverageField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustOACHzAverageSpecified
        {
            get { return this.checkAdjustOACHzAverageFieldSpecified; }
            set { this.checkAdjustOACHzAverageFieldSpecified = value; }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public double CheckAdjustOACVAverage
        {
            get { return this.checkAdjustOACVAverageField; }
            set { this.checkAdjustOACVAverageField = value; }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool CheckAdjustOACVAverageSpecified
        {
            get { return this.checkAdjustOACVAverageFieldSpecified; }
            set { this.checkAdjustOACVAverageFieldSpecified = value; }
        }
    }
    
}
