namespace Alrinor.Sprout.Data.Gml.V321 {

	/// <remarks>Schema "http://www.isotc211.org/2005/gmd"</remarks>
	[System.Serializable]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[System.Xml.Serialization.XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
	public class DQ_CompletenessCommission_PropertyType {
		private DQ_CompletenessCommission_Type dQ_CompletenessCommissionField;
		private string uuidrefField;
		private string nilReasonField;

		public DQ_CompletenessCommission_PropertyType() {
			this.dQ_CompletenessCommissionField = new DQ_CompletenessCommission_Type();
		}

		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public DQ_CompletenessCommission_Type DQ_CompletenessCommission {
			get {
				return this.dQ_CompletenessCommissionField;
			}
			set {
				this.dQ_CompletenessCommissionField = value;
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

		public bool DQ_CompletenessCommissionSpecified {
			get {
				return !object.Equals(this.dQ_CompletenessCommissionField, null);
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
