namespace Alrinor.Sprout.Data.Gml.V321 {

	/// <remarks>Schema "http://www.isotc211.org/2005/gmd"</remarks>
	[System.Serializable]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[System.Xml.Serialization.XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
	public class DQ_TopologicalConsistency_PropertyType {
		private DQ_TopologicalConsistency_Type dQ_TopologicalConsistencyField;
		private string uuidrefField;
		private string nilReasonField;

		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public DQ_TopologicalConsistency_Type DQ_TopologicalConsistency {
			get {
				return this.dQ_TopologicalConsistencyField;
			}
			set {
				this.dQ_TopologicalConsistencyField = value;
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

		public bool DQ_TopologicalConsistencySpecified {
			get {
				return !object.Equals(this.dQ_TopologicalConsistencyField, null);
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
