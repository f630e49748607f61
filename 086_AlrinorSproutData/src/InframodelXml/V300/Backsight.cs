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
	public class Backsight {
		
		private PointType backsightPointField;
		
		private object[] itemsField;
		
		private string idField;
		
		private double azimuthField;
		
		private bool azimuthFieldSpecified;
		
		private double targetHeightField;
		
		private bool targetHeightFieldSpecified;
		
		private double circleField;
		
		private string setupIDField;
		
		public Backsight() {
			this.backsightPointField = new PointType();
		}

		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public PointType BacksightPoint {
			get {
				return this.backsightPointField;
			}
			set {
				this.backsightPointField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BacksightPointSpecified {
			get {
				return !object.Equals(backsightPointField, null);
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=1)]
		[System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=1)]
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
		public double azimuth {
			get {
				return this.azimuthField;
			}
			set {
				this.azimuthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool azimuthSpecified {
			get {
				return this.azimuthFieldSpecified;
			}
			set {
				this.azimuthFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double targetHeight {
			get {
				return this.targetHeightField;
			}
			set {
				this.targetHeightField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool targetHeightSpecified {
			get {
				return this.targetHeightFieldSpecified;
			}
			set {
				this.targetHeightFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double circle {
			get {
				return this.circleField;
			}
			set {
				this.circleField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool circleSpecified {
			get {
				return !object.Equals(circleField, null);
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
	}
}
