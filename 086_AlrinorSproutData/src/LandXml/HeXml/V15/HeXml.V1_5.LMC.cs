using System.Xml.Serialization;
using O = System.Object;
using A = System.Xml.Serialization.XmlAttributeAttribute;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute("HexagonLandXML", Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
	public class HexagonLandXMLApplicationResultsApplicationSetsOfAngles : SOACommon {
		public HexagonLandXMLApplicationResultsApplicationSetsOfAngles() : base() { }
		}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlRootAttribute("HexagonLandXML", Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
	public class HexagonLandXMLApplicationResultsApplicationCheckAndAdjust : ApplicationType {
		public HexagonLandXMLApplicationResultsApplicationCheckAndAdjust() {
			}

		[A()] public long CheckAdjustCalibrationID { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCalibrationIDSpecified { get; set; }
		[A()] public double CheckAdjustDateTime { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustDateTimeSpecified { get; set; }
		[A()] public double CheckAdjustInternalTemp { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustInternalTempSpecified { get; set; }
		[A(DataType="integer")] public string CheckAdjustNoMeas { get; set; }
		[A()] public double CheckAdjustCompLongitudinalIndexAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompLongitudinalIndexAccuracySpecified { get; set; }
		[A()] public double CheckAdjustCompTransversalIndexAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompTransversalIndexAccuracySpecified { get; set; }
		[A()] public double CheckAdjustATRHzErrorAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRHzErrorAccuracySpecified { get; set; }
		[A()] public double CheckAdjustCollimHzErrorAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCollimHzErrorAccuracySpecified { get; set; }
		[A()] public double CheckAdjustTiltAxisErrorAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustTiltAxisErrorAccuracySpecified { get; set; }
		[A()] public double CheckAdjustATRVErrorAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRVErrorAccuracySpecified { get; set; }
		[A()] public double CheckAdjustVerticalIndexErrorAccuracy { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustVerticalIndexErrorAccuracySpecified { get; set; }
		[A()] public double CheckAdjustCompLongitudinalOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompLongitudinalOldSpecified { get; set; }
		[A()] public double CheckAdjustCompTransversalOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCompTransversalOldSpecified { get; set; }
		[A()] public double CheckAdjustATRHzErrorOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRHzErrorOldSpecified { get; set; }
		[A()] public double CheckAdjustCollimHzErrorOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustCollimHzErrorOldSpecified { get; set; }
		[A()] public double CheckAdjustTiltAxisErrorOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustTiltAxisErrorOldSpecified { get; set; }
		[A()] public double CheckAdjustATRVErrorOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustATRVErrorOldSpecified { get; set; }
		[A()] public double CheckAdjustVerticalIndexErrorOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustVerticalIndexErrorOldSpecified { get; set; }
		[A()] public double CheckAdjustOACHzOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACHzOldSpecified { get; set; }
		[A()] public double CheckAdjustOACVOld { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACVOldSpecified { get; set; }
		[A()] public double CheckAdjustOACHzAverage { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACHzAverageSpecified { get; set; }
		[A()] public double CheckAdjustOACVAverage { get; set; }
		[System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckAdjustOACVAverageSpecified { get; set; }
		}
	}
