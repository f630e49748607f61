using System.Xml.Serialization;
using O = System.Object;
using A = System.Xml.Serialization.XmlAttributeAttribute;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
	public class HexagonLandXMLApplicationResultsApplicationSetsOfAngles : SOACommon {
		public HexagonLandXMLApplicationResultsApplicationSetsOfAngles() : base() { }
		}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
	public class HexagonLandXMLApplicationResultsApplicationCheckAndAdjust : ApplicationType {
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

		public HexagonLandXMLApplicationResultsApplicationCheckAndAdjust() {
			}

		[A()] public long CheckAdjustCalibrationID {
			get { return this.checkAdjustCalibrationIDField; }
			set { this.checkAdjustCalibrationIDField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCalibrationIDSpecified {
			get { return this.checkAdjustCalibrationIDFieldSpecified; }
			set { this.checkAdjustCalibrationIDFieldSpecified = value; }
			}

		[A()] public double CheckAdjustDateTime {
			get { return this.checkAdjustDateTimeField; }
			set { this.checkAdjustDateTimeField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustDateTimeSpecified {
			get { return this.checkAdjustDateTimeFieldSpecified; }
			set { this.checkAdjustDateTimeFieldSpecified = value; }
			}

		[A()] public double CheckAdjustInternalTemp {
			get { return this.checkAdjustInternalTempField; }
			set { this.checkAdjustInternalTempField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustInternalTempSpecified {
			get { return this.checkAdjustInternalTempFieldSpecified; }
			set { this.checkAdjustInternalTempFieldSpecified = value; }
			}

		[A(DataType="integer")] public string CheckAdjustNoMeas {
			get { return this.checkAdjustNoMeasField; }
			set { this.checkAdjustNoMeasField = value; }
			}

		[A()] public double CheckAdjustCompLongitudinalIndexAccuracy {
			get { return this.checkAdjustCompLongitudinalIndexAccuracyField; }
			set { this.checkAdjustCompLongitudinalIndexAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompLongitudinalIndexAccuracySpecified {
			get { return this.checkAdjustCompLongitudinalIndexAccuracyFieldSpecified; }
			set { this.checkAdjustCompLongitudinalIndexAccuracyFieldSpecified = value; }
			}
		[A()] public double CheckAdjustCompTransversalIndexAccuracy {
			get { return this.checkAdjustCompTransversalIndexAccuracyField; }
			set { this.checkAdjustCompTransversalIndexAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompTransversalIndexAccuracySpecified {
			get { return this.checkAdjustCompTransversalIndexAccuracyFieldSpecified; }
			set { this.checkAdjustCompTransversalIndexAccuracyFieldSpecified = value; }
			}

		[A()] public double CheckAdjustATRHzErrorAccuracy {
			get { return this.checkAdjustATRHzErrorAccuracyField; }
			set { this.checkAdjustATRHzErrorAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRHzErrorAccuracySpecified {
			get { return this.checkAdjustATRHzErrorAccuracyFieldSpecified; }
			set { this.checkAdjustATRHzErrorAccuracyFieldSpecified = value; }
			}

		[A()] public double CheckAdjustCollimHzErrorAccuracy {
			get { return this.checkAdjustCollimHzErrorAccuracyField; }
			set { this.checkAdjustCollimHzErrorAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCollimHzErrorAccuracySpecified {
			get { return this.checkAdjustCollimHzErrorAccuracyFieldSpecified; }
			set { this.checkAdjustCollimHzErrorAccuracyFieldSpecified = value; }
			}

		[A()] public double CheckAdjustTiltAxisErrorAccuracy {
			get { return this.checkAdjustTiltAxisErrorAccuracyField; }
			set { this.checkAdjustTiltAxisErrorAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustTiltAxisErrorAccuracySpecified {
			get { return this.checkAdjustTiltAxisErrorAccuracyFieldSpecified; }
			set { this.checkAdjustTiltAxisErrorAccuracyFieldSpecified = value; }
			}

		[A()] public double CheckAdjustATRVErrorAccuracy {
			get { return this.checkAdjustATRVErrorAccuracyField; }
			set { this.checkAdjustATRVErrorAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRVErrorAccuracySpecified {
			get { return this.checkAdjustATRVErrorAccuracyFieldSpecified; }
			set { this.checkAdjustATRVErrorAccuracyFieldSpecified = value; }
			}

		[A()] public double CheckAdjustVerticalIndexErrorAccuracy {
			get { return this.checkAdjustVerticalIndexErrorAccuracyField; }
			set { this.checkAdjustVerticalIndexErrorAccuracyField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustVerticalIndexErrorAccuracySpecified {
			get { return this.checkAdjustVerticalIndexErrorAccuracyFieldSpecified; }
			set { this.checkAdjustVerticalIndexErrorAccuracyFieldSpecified = value; }
			}

		[A()] public double CheckAdjustCompLongitudinalOld {
			get { return this.checkAdjustCompLongitudinalOldField; }
			set { this.checkAdjustCompLongitudinalOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompLongitudinalOldSpecified {
			get { return this.checkAdjustCompLongitudinalOldFieldSpecified; }
			set { this.checkAdjustCompLongitudinalOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustCompTransversalOld {
			get { return this.checkAdjustCompTransversalOldField; }
			set { this.checkAdjustCompTransversalOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompTransversalOldSpecified {
			get { return this.checkAdjustCompTransversalOldFieldSpecified; }
			set { this.checkAdjustCompTransversalOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustATRHzErrorOld {
			get { return this.checkAdjustATRHzErrorOldField; }
			set { this.checkAdjustATRHzErrorOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRHzErrorOldSpecified {
			get { return this.checkAdjustATRHzErrorOldFieldSpecified; }
			set { this.checkAdjustATRHzErrorOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustCollimHzErrorOld {
			get { return this.checkAdjustCollimHzErrorOldField; }
			set { this.checkAdjustCollimHzErrorOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCollimHzErrorOldSpecified {
			get { return this.checkAdjustCollimHzErrorOldFieldSpecified; }
			set { this.checkAdjustCollimHzErrorOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustTiltAxisErrorOld {
			get { return this.checkAdjustTiltAxisErrorOldField; }
			set { this.checkAdjustTiltAxisErrorOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustTiltAxisErrorOldSpecified {
			get { return this.checkAdjustTiltAxisErrorOldFieldSpecified; }
			set { this.checkAdjustTiltAxisErrorOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustATRVErrorOld {
			get { return this.checkAdjustATRVErrorOldField; }
			set { this.checkAdjustATRVErrorOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRVErrorOldSpecified {
			get { return this.checkAdjustATRVErrorOldFieldSpecified; }
			set { this.checkAdjustATRVErrorOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustVerticalIndexErrorOld {
			get { return this.checkAdjustVerticalIndexErrorOldField; }
			set { this.checkAdjustVerticalIndexErrorOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustVerticalIndexErrorOldSpecified {
			get { return this.checkAdjustVerticalIndexErrorOldFieldSpecified; }
			set { this.checkAdjustVerticalIndexErrorOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustOACHzOld {
			get { return this.checkAdjustOACHzOldField; }
			set { this.checkAdjustOACHzOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACHzOldSpecified {
			get { return this.checkAdjustOACHzOldFieldSpecified; }
			set { this.checkAdjustOACHzOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustOACVOld {
			get { return this.checkAdjustOACVOldField; }
			set { this.checkAdjustOACVOldField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACVOldSpecified {
			get { return this.checkAdjustOACVOldFieldSpecified; }
			set { this.checkAdjustOACVOldFieldSpecified = value; }
			}

		[A()] public double CheckAdjustOACHzAverage {
			get { return this.checkAdjustOACHzAverageField; }
			set { this.checkAdjustOACHzAverageField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACHzAverageSpecified {
			get { return this.checkAdjustOACHzAverageFieldSpecified; }
			set { this.checkAdjustOACHzAverageFieldSpecified = value; }
			}

		[A()] public double CheckAdjustOACVAverage {
			get { return this.checkAdjustOACVAverageField; }
			set { this.checkAdjustOACVAverageField = value; }
			}

		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACVAverageSpecified {
			get { return this.checkAdjustOACVAverageFieldSpecified; }
			set { this.checkAdjustOACVAverageFieldSpecified = value; }
			}
		}
	}
