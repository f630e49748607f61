using System.Xml.Serialization;




namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	/// <summary>
	/// <para xml:lang="en">HexagonLandXMLApplicationResultsApplicationRefLineStakeout complex type.</para>
	/// <para xml:lang="de">HexagonLandXMLApplicationResultsApplicationRefLineStakeout-Definition</para>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
	public partial class HexagonLandXMLApplicationResultsApplicationRefLineStakeout : RefLineCommon {
		
		private string refLineStakePointIDField;

		private double? refLineDesignDistStartField;

		private double? refLineDesignDistEndField;

		private double? refLineDesignHtOffsetField;

		private double? refLineDesignOffsetField;

		private string refLineDesignPointIDField;

		private double? refLineDesignPointEastField;

		private double? refLineDesignPointNorthField;

		private double? refLineDesignPointOrthoHtField;

		private double? refLineVertShiftField;

		private bool? refLineDTMField;

		private string refLinePOIField;

		private string refLineVertPOIField;

		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineStakePointID value.</para>
		/// <para xml:lang="de">Ruft den RefLineStakePointID Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLineStakePointID {
			get {
				return this.refLineStakePointIDField;
			}
			set {
				this.refLineStakePointIDField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignDistStart value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignDistStart Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignDistStart {
			get {
				if ((this.refLineDesignDistStartField.HasValue == true)) {
					return this.refLineDesignDistStartField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignDistStartField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignDistStart property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignDistStart Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignDistStartSpecified {
			get {
				return this.refLineDesignDistStartField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignDistStartField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignDistEnd value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignDistEnd Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignDistEnd {
			get {
				if ((this.refLineDesignDistEndField.HasValue == true)) {
					return this.refLineDesignDistEndField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignDistEndField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignDistEnd property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignDistEnd Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignDistEndSpecified {
			get {
				return this.refLineDesignDistEndField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignDistEndField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignHtOffset value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignHtOffset Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignHtOffset {
			get {
				if ((this.refLineDesignHtOffsetField.HasValue == true)) {
					return this.refLineDesignHtOffsetField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignHtOffsetField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignHtOffset property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignHtOffset Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignHtOffsetSpecified {
			get {
				return this.refLineDesignHtOffsetField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignHtOffsetField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignOffset value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignOffset Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignOffset {
			get {
				if ((this.refLineDesignOffsetField.HasValue == true)) {
					return this.refLineDesignOffsetField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignOffsetField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignOffset property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignOffset Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignOffsetSpecified {
			get {
				return this.refLineDesignOffsetField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignOffsetField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignPointID value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignPointID Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLineDesignPointID {
			get {
				return this.refLineDesignPointIDField;
			}
			set {
				this.refLineDesignPointIDField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignPointEast value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignPointEast Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignPointEast {
			get {
				if ((this.refLineDesignPointEastField.HasValue == true)) {
					return this.refLineDesignPointEastField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignPointEastField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignPointEast property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignPointEast Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignPointEastSpecified {
			get {
				return this.refLineDesignPointEastField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignPointEastField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignPointNorth value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignPointNorth Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignPointNorth {
			get {
				if ((this.refLineDesignPointNorthField.HasValue == true)) {
					return this.refLineDesignPointNorthField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignPointNorthField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignPointNorth property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignPointNorth Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignPointNorthSpecified {
			get {
				return this.refLineDesignPointNorthField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignPointNorthField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDesignPointOrthoHt value.</para>
		/// <para xml:lang="de">Ruft den RefLineDesignPointOrthoHt Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineDesignPointOrthoHt {
			get {
				if ((this.refLineDesignPointOrthoHtField.HasValue == true)) {
					return this.refLineDesignPointOrthoHtField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineDesignPointOrthoHtField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDesignPointOrthoHt property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDesignPointOrthoHt Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDesignPointOrthoHtSpecified {
			get {
				return this.refLineDesignPointOrthoHtField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDesignPointOrthoHtField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineVertShift value.</para>
		/// <para xml:lang="de">Ruft den RefLineVertShift Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RefLineVertShift {
			get {
				if ((this.refLineVertShiftField.HasValue == true)) {
					return this.refLineVertShiftField.Value;
				}
				else {
					return 0;
				}
			}
			set {
				this.refLineVertShiftField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineVertShift property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineVertShift Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineVertShiftSpecified {
			get {
				return this.refLineVertShiftField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineVertShiftField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineDTM value.</para>
		/// <para xml:lang="de">Ruft den RefLineDTM Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool RefLineDTM {
			get {
				if ((this.refLineDTMField.HasValue == true)) {
					return this.refLineDTMField.Value;
				}
				else {
					return false;
				}
			}
			set {
				this.refLineDTMField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets a value indicating whether the RefLineDTM property is specified.</para>
		/// <para xml:lang="de">Stellt einen Wert bereit, der angibt ob die RefLineDTM Eigenschaft angegeben ist.</para>
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RefLineDTMSpecified {
			get {
				return this.refLineDTMField.HasValue;
			}
			set {
				if ((value == false)) {
					this.refLineDTMField = null;
				}
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLinePOI value.</para>
		/// <para xml:lang="de">Ruft den RefLinePOI Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLinePOI {
			get {
				return this.refLinePOIField;
			}
			set {
				this.refLinePOIField = value;
			}
		}
		
		/// <summary>
		/// <para xml:lang="en">Gets or sets the RefLineVertPOI value.</para>
		/// <para xml:lang="de">Ruft den RefLineVertPOI Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string RefLineVertPOI {
			get {
				return this.refLineVertPOIField;
			}
			set {
				this.refLineVertPOIField = value;
			}
		}
	}
}
