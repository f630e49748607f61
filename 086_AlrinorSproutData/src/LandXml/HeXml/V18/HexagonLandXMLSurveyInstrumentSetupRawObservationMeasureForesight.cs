using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
	/// <remarks />
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
	public class HexagonLandXMLSurveyInstrumentSetupRawObservationMeasureForesight {
		
		private string pointRoleField;
		
		private string setNumberField;
		
		private double hzAverageField;
		
		private bool hzAverageFieldSpecified;
		
		private double hzSpreadField;
		
		private bool hzSpreadFieldSpecified;
		
		private double vAverageField;
		
		private bool vAverageFieldSpecified;
		
		private double vSpreadField;
		
		private bool vSpreadFieldSpecified;
		
		private double distAverageField;
		
		private bool distAverageFieldSpecified;
		
		private double distSpreadField;
		
		private bool distSpreadFieldSpecified;
		
		private double hzArcField;
		
		private bool hzArcFieldSpecified;
		
		private string face2PntRefField;
		
		private bool statsUsedField;
		
		private bool statsUsedFieldSpecified;
		
		private bool nextSetupField;
		
		private bool nextSetupFieldSpecified;
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string pointRole {
			get {
				return this.pointRoleField;
			}
			set {
				this.pointRoleField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string setNumber {
			get {
				return this.setNumberField;
			}
			set {
				this.setNumberField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double hzAverage {
			get {
				return this.hzAverageField;
			}
			set {
				this.hzAverageField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool hzAverageSpecified {
			get {
				return this.hzAverageFieldSpecified;
			}
			set {
				this.hzAverageFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double hzSpread {
			get {
				return this.hzSpreadField;
			}
			set {
				this.hzSpreadField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool hzSpreadSpecified {
			get {
				return this.hzSpreadFieldSpecified;
			}
			set {
				this.hzSpreadFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double vAverage {
			get {
				return this.vAverageField;
			}
			set {
				this.vAverageField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool vAverageSpecified {
			get {
				return this.vAverageFieldSpecified;
			}
			set {
				this.vAverageFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double vSpread {
			get {
				return this.vSpreadField;
			}
			set {
				this.vSpreadField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool vSpreadSpecified {
			get {
				return this.vSpreadFieldSpecified;
			}
			set {
				this.vSpreadFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double distAverage {
			get {
				return this.distAverageField;
			}
			set {
				this.distAverageField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool distAverageSpecified {
			get {
				return this.distAverageFieldSpecified;
			}
			set {
				this.distAverageFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double distSpread {
			get {
				return this.distSpreadField;
			}
			set {
				this.distSpreadField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool distSpreadSpecified {
			get {
				return this.distSpreadFieldSpecified;
			}
			set {
				this.distSpreadFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double hzArc {
			get {
				return this.hzArcField;
			}
			set {
				this.hzArcField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool hzArcSpecified {
			get {
				return this.hzArcFieldSpecified;
			}
			set {
				this.hzArcFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string face2PntRef {
			get {
				return this.face2PntRefField;
			}
			set {
				this.face2PntRefField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool statsUsed {
			get {
				return this.statsUsedField;
			}
			set {
				this.statsUsedField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool statsUsedSpecified {
			get {
				return this.statsUsedFieldSpecified;
			}
			set {
				this.statsUsedFieldSpecified = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool nextSetup {
			get {
				return this.nextSetupField;
			}
			set {
				this.nextSetupField = value;
			}
		}
		
		/// <remarks />
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool nextSetupSpecified {
			get {
				return this.nextSetupFieldSpecified;
			}
			set {
				this.nextSetupFieldSpecified = value;
			}
		}
	}
}
