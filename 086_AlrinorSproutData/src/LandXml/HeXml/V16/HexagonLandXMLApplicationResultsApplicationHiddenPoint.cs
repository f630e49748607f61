/*
 * Carries one hidden-point result for XmlSerializer as XML attributes in the HeXML 1.6 namespace:
 * five string values, one of them typed as an XML Schema integer, and five doubles. Each double
 * has a bool Specified flag that the serializer reads to decide whether to write the value and
 * sets when it reads one, so callers set the value and its flag together. The strings have no flag
 * and are omitted when null.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
	/// <summary>
	/// AnonymousType=true means the schema declares this type inline under its parent element, with
	/// no type name of its own.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
	public class HexagonLandXMLApplicationResultsApplicationHiddenPoint : ApplicationType {
		private string hiddenPointIDField;
		private double hiddenPointMeasToleranceField;
		private bool hiddenPointMeasToleranceFieldSpecified;
		private string hiddenPointNoReflectorsField;
		private double hiddenPointRodLengthField;
		private bool hiddenPointRodLengthFieldSpecified;
		/// <summary>
		/// The three auxiliary IDs are independent strings, and nothing here requires that they be
		/// set together or in order, so a missing Aux3 simply leaves its attribute out.
		/// </summary>
		private string hiddenPointAux1IDField;
		private string hiddenPointAux2IDField;
		private string hiddenPointAux3IDField;
		/// <summary>
		/// The R1R2 and R1R3 values follow the double-plus-flag pattern: reading a file without
		/// HiddenPointDistR1R3 leaves it at 0 with its flag false, which is how absence is told
		/// apart from a measured 0.
		/// </summary>
		private double hiddenPointAzimuthR1R2Field;
		private bool hiddenPointAzimuthR1R2FieldSpecified;
		private double hiddenPointDistR1R2Field;
		private bool hiddenPointDistR1R2FieldSpecified;
		private double hiddenPointDistR1R3Field;
		private bool hiddenPointDistR1R3FieldSpecified;
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string HiddenPointID {
			get {
				return hiddenPointIDField;
			}
			set {
				hiddenPointIDField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double HiddenPointMeasTolerance {
			get {
				return hiddenPointMeasToleranceField;
			}
			set {
				hiddenPointMeasToleranceField = value;
			}
		}
		
		/// <summary>
		/// This flag is kept out of the XML but linked to HiddenPointMeasTolerance by its name, so
		/// when it is false the tolerance is not written even if it is non-zero.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HiddenPointMeasToleranceSpecified {
			get {
				return hiddenPointMeasToleranceFieldSpecified;
			}
			set {
				hiddenPointMeasToleranceFieldSpecified = value;
			}
		}
		
		/// <summary>
		/// DataType integer makes XmlSerializer treat the text as an XML Schema integer while the
		/// property stays a string, so this class does no numeric parse or range check. For
		/// example, "3" is stored and written back as the text "3", and null drops the attribute.
		/// </summary>
		[global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string HiddenPointNoReflectors {
			get {
				return hiddenPointNoReflectorsField;
			}
			set {
				hiddenPointNoReflectorsField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double HiddenPointRodLength {
			get {
				return hiddenPointRodLengthField;
			}
			set {
				hiddenPointRodLengthField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HiddenPointRodLengthSpecified {
			get {
				return hiddenPointRodLengthFieldSpecified;
			}
			set {
				hiddenPointRodLengthFieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string HiddenPointAux1ID {
			get {
				return hiddenPointAux1IDField;
			}
			set {
				hiddenPointAux1IDField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string HiddenPointAux2ID {
			get {
				return hiddenPointAux2IDField;
			}
			set {
				hiddenPointAux2IDField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string HiddenPointAux3ID {
			get {
				return hiddenPointAux3IDField;
			}
			set {
				hiddenPointAux3IDField = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double HiddenPointAzimuthR1R2 {
			get {
				return hiddenPointAzimuthR1R2Field;
			}
			set {
				hiddenPointAzimuthR1R2Field = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HiddenPointAzimuthR1R2Specified {
			get {
				return hiddenPointAzimuthR1R2FieldSpecified;
			}
			set {
				hiddenPointAzimuthR1R2FieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double HiddenPointDistR1R2 {
			get {
				return hiddenPointDistR1R2Field;
			}
			set {
				hiddenPointDistR1R2Field = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HiddenPointDistR1R2Specified {
			get {
				return hiddenPointDistR1R2FieldSpecified;
			}
			set {
				hiddenPointDistR1R2FieldSpecified = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public double HiddenPointDistR1R3 {
			get {
				return hiddenPointDistR1R3Field;
			}
			set {
				hiddenPointDistR1R3Field = value;
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HiddenPointDistR1R3Specified {
			get {
				return hiddenPointDistR1R3FieldSpecified;
			}
			set {
				hiddenPointDistR1R3FieldSpecified = value;
			}
		}
	}
}
