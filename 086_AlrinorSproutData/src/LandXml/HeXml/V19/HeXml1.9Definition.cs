namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	using System;
	using System.Xml.Serialization;
	using System.Xml.Schema;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	public partial class ScanAreaScanDefPoints {
		
		private double horizAngleField;
		
		private double zenithAngleField;
		
		private double horizDistanceField;

		private bool horizDistanceFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double horizAngle {
			get {
				return this.horizAngleField;
			}
			set {
				this.horizAngleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double zenithAngle {
			get {
				return this.zenithAngleField;
			}
			set {
				this.zenithAngleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double horizDistance {
			get {
				return this.horizDistanceField;
			}
			set {
				this.horizDistanceField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool horizDistanceSpecified {
			get {
				return this.horizDistanceFieldSpecified;
			}
			set {
				this.horizDistanceFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
	public partial class StationResultsType {
		
		private string stdDevNorthField;
		
		private string stdDevEastField;
		
		private string stdDevHgtField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevNorth {
			get {
				return this.stdDevNorthField;
			}
			set {
				this.stdDevNorthField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevEast {
			get {
				return this.stdDevEastField;
			}
			set {
				this.stdDevEastField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevHgt {
			get {
				return this.stdDevHgtField;
			}
			set {
				this.stdDevHgtField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
	public partial class HeightResultsType {
		
		private string calcHgtField;
		
		private string diffHgtField;
		
		private string previousHgtField;
		
		private string stdDevHgtField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string calcHgt {
			get {
				return this.calcHgtField;
			}
			set {
				this.calcHgtField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string diffHgt {
			get {
				return this.diffHgtField;
			}
			set {
				this.diffHgtField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string previousHgt {
			get {
				return this.previousHgtField;
			}
			set {
				this.previousHgtField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevHgt {
			get {
				return this.stdDevHgtField;
			}
			set {
				this.stdDevHgtField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
	public partial class OrientationResultsType {
		
		private double stdDevHzOrientationField;
		
		private double orientationCorrectionField;

		private bool orientationCorrectionFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double stdDevHzOrientation {
			get {
				return this.stdDevHzOrientationField;
			}
			set {
				this.stdDevHzOrientationField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double orientationCorrection {
			get {
				return this.orientationCorrectionField;
			}
			set {
				this.orientationCorrectionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool orientationCorrectionSpecified {
			get {
				return this.orientationCorrectionFieldSpecified;
			}
			set {
				this.orientationCorrectionFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
	public class UseObservations {
		
		private bool bUseHzField;

		private bool bUseHzFieldSpecified;

		private bool bUseHzDistField;

		private bool bUseHzDistFieldSpecified;

		private bool bUseVzField;

		private bool bUseVzFieldSpecified;

		private bool bUseVzDistField;

		private bool bUseVzDistFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseHz {
			get {
				return this.bUseHzField;
			}
			set {
				this.bUseHzField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseHzSpecified {
			get {
				return this.bUseHzFieldSpecified;
			}
			set {
				this.bUseHzFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseHzDist {
			get {
				return this.bUseHzDistField;
			}
			set {
				this.bUseHzDistField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseHzDistSpecified {
			get {
				return this.bUseHzDistFieldSpecified;
			}
			set {
				this.bUseHzDistFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseVz {
			get {
				return this.bUseVzField;
			}
			set {
				this.bUseVzField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseVzSpecified {
			get {
				return this.bUseVzFieldSpecified;
			}
			set {
				this.bUseVzFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseVzDist {
			get {
				return this.bUseVzDistField;
			}
			set {
				this.bUseVzDistField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseVzDistSpecified {
			get {
				return this.bUseVzDistFieldSpecified;
			}
			set {
				this.bUseVzDistFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
	public partial class BacksightResultsType {
		
		private UseObservations useObsField;

		private string idField;

		private UseKind useKindField;

		private double deltaHzField;

		private bool deltaHzFieldSpecified;

		private double deltaHzDistField;

		private bool deltaHzDistFieldSpecified;

		private double deltaHgtField;

		private bool deltaHgtFieldSpecified;

		private double deltaSlopeDistField;

		private bool deltaSlopeDistFieldSpecified;

		/// <remarks/>
		public UseObservations UseObs {
			get {
				return this.useObsField;
			}
			set {
				this.useObsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public UseKind useKind {
			get {
				return this.useKindField;
			}
			set {
				this.useKindField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double deltaHz {
			get {
				return this.deltaHzField;
			}
			set {
				this.deltaHzField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool deltaHzSpecified {
			get {
				return this.deltaHzFieldSpecified;
			}
			set {
				this.deltaHzFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double deltaHzDist {
			get {
				return this.deltaHzDistField;
			}
			set {
				this.deltaHzDistField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool deltaHzDistSpecified {
			get {
				return this.deltaHzDistFieldSpecified;
			}
			set {
				this.deltaHzDistFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double deltaHgt {
			get {
				return this.deltaHgtField;
			}
			set {
				this.deltaHgtField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool deltaHgtSpecified {
			get {
				return this.deltaHgtFieldSpecified;
			}
			set {
				this.deltaHgtFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double deltaSlopeDist {
			get {
				return this.deltaSlopeDistField;
			}
			set {
				this.deltaSlopeDistField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool deltaSlopeDistSpecified {
			get {
				return this.deltaSlopeDistFieldSpecified;
			}
			set {
				this.deltaSlopeDistFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
	public partial class AttributeType {
		
		private string nameField;

		private string valueField;

		private int idField;

		private bool idFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool idSpecified {
			get {
				return this.idFieldSpecified;
			}
			set {
				this.idFieldSpecified = value;
			}
		}
	}
}
