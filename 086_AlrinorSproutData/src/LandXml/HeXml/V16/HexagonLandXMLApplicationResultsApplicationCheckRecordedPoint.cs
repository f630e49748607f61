/*
 * Holds one check-recorded-point result as a flat set of XML attributes for XmlSerializer, in the
 * HeXML 1.6 namespace. Two string IDs are written whenever they are non-null. Each of the twelve
 * double values is paired with a bool flag that the serializer reads before writing the attribute
 * and sets after reading one. Callers that build an instance must set a value and its flag
 * together. Readers must check the flag, because an absent attribute leaves the double at 0.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
	/// <summary>
	/// AnonymousType=true tells XmlSerializer that the schema declares this type inline, with no
	/// type name of its own, in the namespace given here.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
	public class HexagonLandXMLApplicationResultsApplicationCheckRecordedPoint : ApplicationType {
		/// <summary>
		/// These IDs are plain strings with no Specified partner: a null value makes XmlSerializer
		/// leave the attribute out, and reading leaves the string null when the attribute is
		/// absent.
		/// </summary>
		private string checkRecPtPointIDField;
		private string checkRecPtStationIDField;
		/// <summary>
		/// Each double field below is followed by its own bool flag, and the flag, not the number,
		/// records presence: a genuine 0 reads back as value 0 with flag true, while a missing
		/// attribute gives 0 with flag false.
		/// </summary>
		private double checkRecPtCalcAzimuthField;
		private bool checkRecPtCalcAzimuthFieldSpecified;
		private double checkRecPtCalcHtDiffField;
		private bool checkRecPtCalcHtDiffFieldSpecified;
		private double checkRecPtCalcHzDistField;
		private bool checkRecPtCalcHzDistFieldSpecified;
		/// <summary>
		/// The Delta, Calc and Meas groups share one storage pattern, and nothing in this class
		/// relates their values to one another, so any consistency between them is up to the code
		/// that fills them.
		/// </summary>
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
		/// <summary>
		/// XmlAttribute is given no name here, so the attribute takes the property's name.
		/// </summary>
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string CheckRecPtPointID {
			get {
				return checkRecPtPointIDField;
			}
			set {
				checkRecPtPointIDField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string CheckRecPtStationID {
			get {
				return checkRecPtStationIDField;
			}
			set {
				checkRecPtStationIDField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtCalcAzimuth {
			get {
				return checkRecPtCalcAzimuthField;
			}
			set {
				checkRecPtCalcAzimuthField = value;
			}
		}
		
		/// <summary>
		/// XmlIgnore keeps the flag itself out of the XML, but XmlSerializer still finds it by the
		/// Specified suffix and writes CheckRecPtCalcAzimuth only when this is true. For example,
		/// setting CheckRecPtCalcAzimuth to 12.5 without setting this flag writes no attribute at
		/// all.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtCalcAzimuthSpecified {
			get {
				return checkRecPtCalcAzimuthFieldSpecified;
			}
			set {
				checkRecPtCalcAzimuthFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtCalcHtDiff {
			get {
				return checkRecPtCalcHtDiffField;
			}
			set {
				checkRecPtCalcHtDiffField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtCalcHtDiffSpecified {
			get {
				return checkRecPtCalcHtDiffFieldSpecified;
			}
			set {
				checkRecPtCalcHtDiffFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtCalcHzDist {
			get {
				return checkRecPtCalcHzDistField;
			}
			set {
				checkRecPtCalcHzDistField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtCalcHzDistSpecified {
			get {
				return checkRecPtCalcHzDistFieldSpecified;
			}
			set {
				checkRecPtCalcHzDistFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtDeltaAzimuth {
			get {
				return checkRecPtDeltaAzimuthField;
			}
			set {
				checkRecPtDeltaAzimuthField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtDeltaAzimuthSpecified {
			get {
				return checkRecPtDeltaAzimuthFieldSpecified;
			}
			set {
				checkRecPtDeltaAzimuthFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtDeltaHtDiff {
			get {
				return checkRecPtDeltaHtDiffField;
			}
			set {
				checkRecPtDeltaHtDiffField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtDeltaHtDiffSpecified {
			get {
				return checkRecPtDeltaHtDiffFieldSpecified;
			}
			set {
				checkRecPtDeltaHtDiffFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtDeltaHzDist {
			get {
				return checkRecPtDeltaHzDistField;
			}
			set {
				checkRecPtDeltaHzDistField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtDeltaHzDistSpecified {
			get {
				return checkRecPtDeltaHzDistFieldSpecified;
			}
			set {
				checkRecPtDeltaHzDistFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtMeasAzimuth {
			get {
				return checkRecPtMeasAzimuthField;
			}
			set {
				checkRecPtMeasAzimuthField = value;
			}
		}
		
		/// <summary>
		/// When deserializing, the serializer sets this flag to true when the matching attribute
		/// appears, so a freshly read object reports false for every attribute the file lacked.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtMeasAzimuthSpecified {
			get {
				return checkRecPtMeasAzimuthFieldSpecified;
			}
			set {
				checkRecPtMeasAzimuthFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtMeasAngleRight {
			get {
				return checkRecPtMeasAngleRightField;
			}
			set {
				checkRecPtMeasAngleRightField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtMeasAngleRightSpecified {
			get {
				return checkRecPtMeasAngleRightFieldSpecified;
			}
			set {
				checkRecPtMeasAngleRightFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtMeasVAngle {
			get {
				return checkRecPtMeasVAngleField;
			}
			set {
				checkRecPtMeasVAngleField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtMeasVAngleSpecified {
			get {
				return checkRecPtMeasVAngleFieldSpecified;
			}
			set {
				checkRecPtMeasVAngleFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtMeasHtDiff {
			get {
				return checkRecPtMeasHtDiffField;
			}
			set {
				checkRecPtMeasHtDiffField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtMeasHtDiffSpecified {
			get {
				return checkRecPtMeasHtDiffFieldSpecified;
			}
			set {
				checkRecPtMeasHtDiffFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtMeasHzDist {
			get {
				return checkRecPtMeasHzDistField;
			}
			set {
				checkRecPtMeasHzDistField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtMeasHzDistSpecified {
			get {
				return checkRecPtMeasHzDistFieldSpecified;
			}
			set {
				checkRecPtMeasHzDistFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double CheckRecPtMeasSlopeDist {
			get {
				return checkRecPtMeasSlopeDistField;
			}
			set {
				checkRecPtMeasSlopeDistField = value;
			}
		}
		
		/// <summary>
		/// Renaming either this property or CheckRecPtMeasSlopeDist without the other breaks the
		/// Specified-suffix match, and the slope distance would then be written every time.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CheckRecPtMeasSlopeDistSpecified {
			get {
				return checkRecPtMeasSlopeDistFieldSpecified;
			}
			set {
				checkRecPtMeasSlopeDistFieldSpecified = value;
			}
		}
	}
}
