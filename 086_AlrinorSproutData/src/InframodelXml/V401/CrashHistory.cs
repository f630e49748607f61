using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401 {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CrashHistory {
        
        private Feature[] itemsField;
        
        private System.DateTime yearField;
        
        private bool yearFieldSpecified;
        
        private double location1Field;
        
        private bool location1FieldSpecified;
        
        private double location2Field;
        
        private bool location2FieldSpecified;
        
        private crashSeverityType severityField;
        
        private bool severityFieldSpecified;
        
        private crashIntersectionRelation intersectionRelationField;
        
        private bool intersectionRelationFieldSpecified;
        
        private double intersectionLocationField;
        
        private bool intersectionLocationFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yearSpecified {
            get {
                return this.yearFieldSpecified;
            }
            set {
                this.yearFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("location-1")]
        public double location1 {
            get {
                return this.location1Field;
            }
            set {
                this.location1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool location1Specified {
            get {
                return this.location1FieldSpecified;
            }
            set {
                this.location1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("location-2")]
        public double location2 {
            get {
                return this.location2Field;
            }
            set {
                this.location2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool location2Specified {
            get {
                return this.location2FieldSpecified;
            }
            set {
                this.location2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public crashSeverityType severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool severitySpecified {
            get {
                return this.severityFieldSpecified;
            }
            set {
                this.severityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public crashIntersectionRelation intersectionRelation {
            get {
                return this.intersectionRelationField;
            }
            set {
                this.intersectionRelationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectionRelationSpecified {
            get {
                return this.intersectionRelationFieldSpecified;
            }
            set {
                this.intersectionRelationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double intersectionLocation {
            get {
                return this.intersectionLocationField;
            }
            set {
                this.intersectionLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectionLocationSpecified {
            get {
                return this.intersectionLocationFieldSpecified;
            }
            set {
                this.intersectionLocationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return ((object)(this.itemsField) != null);
            }
        }
    }
}
