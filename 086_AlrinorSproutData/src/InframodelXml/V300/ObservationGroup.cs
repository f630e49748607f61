using System.Diagnostics;
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
	public class ObservationGroup {
		
		private PointType targetPointField;
		
		private object[] itemsField;
		
		private string idField;
		
		private purposeType purposeField;
		
		private bool purposeFieldSpecified;
		
		private string setupIDField;
		
		private string targetSetupIDField;
		
		private string setIDField;
		
		private string[] coordGeomRefsField;
		
		private string alignRefField;
		
		private string alignStationNameField;
		
		private double alignOffsetField;
		
		private bool alignOffsetFieldSpecified;
		
		public ObservationGroup() {
			this.targetPointField = null;
		}

		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public PointType TargetPoint {
			get {
				return this.targetPointField;
			}
			set {
				this.targetPointField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TargetPointSpecified {
			get {
				return !object.Equals(targetPointField, null);
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("ReducedObservation", typeof(ReducedObservation), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("RedHorizontalPosition", typeof(RedHorizontalPosition), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("ReducedArcObservation", typeof(ReducedArcObservation), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("RedVerticalObservation", typeof(RedVerticalObservation), Order=1)]
		public object[] Items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ItemsSpecified {
			get {
				return !object.Equals(itemsField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool idSpecified {
			get {
				return !object.Equals(idField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public purposeType purpose {
			get {
				return this.purposeField;
			}
			set {
				this.purposeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool purposeSpecified {
			get {
				return this.purposeFieldSpecified;
			}
			set {
				this.purposeFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
		public string setupID {
			get {
				return this.setupIDField;
			}
			set {
				this.setupIDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool setupIDSpecified {
			get {
				return !object.Equals(setupIDField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
		public string targetSetupID {
			get {
				return this.targetSetupIDField;
			}
			set {
				this.targetSetupIDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool targetSetupIDSpecified {
			get {
				return !object.Equals(targetSetupIDField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string setID {
			get {
				return this.setIDField;
			}
			set {
				this.setIDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool setIDSpecified {
			get {
				return !object.Equals(setIDField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string[] coordGeomRefs {
			get {
				return this.coordGeomRefsField;
			}
			set {
				this.coordGeomRefsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool coordGeomRefsSpecified {
			get {
				return !object.Equals(coordGeomRefsField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string alignRef {
			get {
				return this.alignRefField;
			}
			set {
				this.alignRefField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool alignRefSpecified {
			get {
				return !object.Equals(alignRefField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string alignStationName {
			get {
				return this.alignStationNameField;
			}
			set {
				this.alignStationNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool alignStationNameSpecified {
			get {
				return !object.Equals(alignStationNameField, null);
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double alignOffset {
			get {
				return this.alignOffsetField;
			}
			set {
				this.alignOffsetField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool alignOffsetSpecified {
			get {
				return this.alignOffsetFieldSpecified;
			}
			set {
				this.alignOffsetFieldSpecified = value;
			}
		}
	}
}
