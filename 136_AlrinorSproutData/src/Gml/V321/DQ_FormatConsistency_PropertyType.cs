namespace Alrinor.Sprout.Data.Gml.V321 {

	/// <remarks>Schema "http://www.isotc211.org/2005/gmd"</remarks>
	[System.Serializable]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[System.Xml.Serialization.XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
	public class DQ_FormatConsistency_PropertyType {
		private DQ_FormatConsistency_Type dQ_FormatConsistencyField;
		private string uuidrefField;
		private string nilReasonField;

		public DQ_FormatConsistency_PropertyType() {
			this.dQ_FormatConsistencyField = new DQ_FormatConsistency_Type();
		}

		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public DQ_FormatConsistency_Type DQ_FormatConsistency {
			get {
				return this.dQ_FormatConsistencyField;
			}
			set {
				this.dQ_FormatConsistencyField = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string uuidref {
			get {
				return this.uuidrefField;
			}
			set {
				this.uuidrefField = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.isotc211.org/2005/gco")]
		public string nilReason {
			get {
				return this.nilReasonField;
			}
			set {
				this.nilReasonField = value;
			}
		}

		public bool DQ_FormatConsistencySpecified {
			get {
				return !object.Equals(this.dQ_FormatConsistencyField, null);
			}
		}

		public bool uuidrefSpecified {
			get {
				return !object.Equals(this.uuidrefField, null);
			}
		}

		public bool nilReasonSpecified {
			get {
				return !object.Equals(this.nilReasonField, null);
			}
		}
	}
}
