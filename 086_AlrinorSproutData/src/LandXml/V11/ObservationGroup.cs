using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.V11 {

	[GeneratedCode("System.Xml", "4.0.30319.233")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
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
		[XmlElement]
		public PointType TargetPoint {
			get {
				return this.targetPointField;
			}
			set {
				this.targetPointField = value;
			}
		}
		[XmlElement("FieldNote", typeof(FieldNote))]
		[XmlElement("Feature", typeof(Feature))]
		[XmlElement("ReducedArcObservation", typeof(ReducedArcObservation))]
		[XmlElement("RawObservation", typeof(RawObservation))]
		[XmlElement("RedHorizontalPosition", typeof(RedHorizontalPosition))]
		[XmlElement("Backsight", typeof(Backsight))]
		[XmlElement("RedVerticalObservation", typeof(RedVerticalObservation))]
		[XmlElement("ReducedObservation", typeof(ReducedObservation))]
		public object[] Items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
			}
		}
		[XmlAttribute(DataType = "ID")]
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		[XmlAttribute]
		public purposeType purpose {
			get {
				return this.purposeField;
			}
			set {
				this.purposeField = value;
			}
		}
		[XmlIgnore]
		public bool purposeSpecified {
			get {
				return this.purposeFieldSpecified;
			}
			set {
				this.purposeFieldSpecified = value;
			}
		}
		[XmlAttribute(DataType = "IDREF")]
		public string setupID {
			get {
				return this.setupIDField;
			}
			set {
				this.setupIDField = value;
			}
		}
		[XmlAttribute(DataType = "IDREF")]
		public string targetSetupID {
			get {
				return this.targetSetupIDField;
			}
			set {
				this.targetSetupIDField = value;
			}
		}
		[XmlAttribute]
		public string setID {
			get {
				return this.setIDField;
			}
			set {
				this.setIDField = value;
			}
		}
		[XmlAttribute]
		public string[] coordGeomRefs {
			get {
				return this.coordGeomRefsField;
			}
			set {
				this.coordGeomRefsField = value;
			}
		}
	
        private string formatMaskField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formatMask {
            get {
                return this.formatMaskField;
            }
            set {
                this.formatMaskField = value;
            }
        }
    }
}
