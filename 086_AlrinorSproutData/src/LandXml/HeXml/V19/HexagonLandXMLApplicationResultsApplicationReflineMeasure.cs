namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
	using System.Xml.Serialization;


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class HexagonLandXMLApplicationResultsApplicationReflineMeasure : RefLineCommon {
		
		private string refLineMeasPointIDField;
		
		private double refLineMeasSlopeField;
		
		private bool refLineMeasSlopeFieldSpecified;
		
		private double refLineMeasCutFillField;
		
		private bool refLineMeasCutFillFieldSpecified;
		
		private double refLineMeasSdHingeField;
		
		private bool refLineMeasSdHingeFieldSpecified;
		
		private double refLineMeasHdHingeField;
		
		private bool refLineMeasHdHingeFieldSpecified;
		
		private double refLineMeasHtDiffHingeField;
		
		private bool refLineMeasHtDiffHingeFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLineMeasPointID {
			get {
				return this.refLineMeasPointIDField;
			}
			set {
                this.refLineMeasPointIDField = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasSlope {
			get {
				return this.refLineMeasSlopeField;
			}
			set {
                this.refLineMeasSlopeField = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasSlopeSpecified {
			get {
				return this.refLineMeasSlopeFieldSpecified;
			}
			set {
                this.refLineMeasSlopeFieldSpecified = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasCutFill {
			get {
				return this.refLineMeasCutFillField;
			}
			set {
                this.refLineMeasCutFillField = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasCutFillSpecified {
			get {
				return this.refLineMeasCutFillFieldSpecified;
			}
			set {
                this.refLineMeasCutFillFieldSpecified = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasSdHinge {
			get {
				return this.refLineMeasSdHingeField;
			}
			set {
                this.refLineMeasSdHingeField = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasSdHingeSpecified {
			get {
				return this.refLineMeasSdHingeFieldSpecified;
			}
			set {
                this.refLineMeasSdHingeFieldSpecified = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasHdHinge {
			get {
				return this.refLineMeasHdHingeField;
			}
			set {
                this.refLineMeasHdHingeField = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasHdHingeSpecified {
			get {
				return this.refLineMeasHdHingeFieldSpecified;
			}
			set {
                this.refLineMeasHdHingeFieldSpecified = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineMeasHtDiffHinge {
			get {
				return this.refLineMeasHtDiffHingeField;
			}
			set {
                this.refLineMeasHtDiffHingeField = value;
            }
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineMeasHtDiffHingeSpecified {
			get {
				return this.refLineMeasHtDiffHingeFieldSpecified;
			}
			set {
                this.refLineMeasHtDiffHingeFieldSpecified = value;
            }
		}
	}
}
