/*
 * Describes one crash record as attributes of an Inframodel 3.0.1 element: a date, two locations,
 * a severity, a relation to an intersection and the intersection's location. Feature children go
 * into Items. On read, XmlSerializer fills each attribute property and sets its matching flag;
 * absent attributes keep their type default and a false flag. On write, only flagged attributes
 * appear. Code that creates a record must set the flag for each attribute it wants emitted, and
 * code that reads one should check the flag before the value.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public partial class CrashHistory {
        
        private FeatureType[] itemsField;
        
        /// <summary>
        /// Holds a full DateTime even though the attribute keeps only a calendar date.
        /// </summary>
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
        
        /// <summary>
        /// Feature elements go here in document order; Order=0 places them in the element sequence,
        /// and any later element member needs an Order as well.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public FeatureType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <summary>
        /// DataType date writes only the date part and reads it back as midnight. A value at 14:30
        /// on some day is written as that day alone, so the time of day does not survive a round
        /// trip.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yearSpecified {
            get {
                return this.yearFieldSpecified;
            }
            set {
                this.yearFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The XML name location-1 differs from the property name because a hyphen cannot appear in
        /// a C# identifier. Anything matching attributes by name must use the XML spelling.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute("location-1")]
        public double location1 {
            get {
                return this.location1Field;
            }
            set {
                this.location1Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool location1Specified {
            get {
                return this.location1FieldSpecified;
            }
            set {
                this.location1FieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Independent of location1: either may be present alone, and no relation between the two
        /// values is enforced.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute("location-2")]
        public double location2 {
            get {
                return this.location2Field;
            }
            set {
                this.location2Field = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool location2Specified {
            get {
                return this.location2FieldSpecified;
            }
            set {
                this.location2FieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Written as the XML name of the enum member; an input value that matches no member makes
        /// deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public crashSeverityType severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool severitySpecified {
            get {
                return this.severityFieldSpecified;
            }
            set {
                this.severityFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// An absent attribute leaves the enum's default member here, with
        /// intersectionRelationSpecified false.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public crashIntersectionRelation intersectionRelation {
            get {
                return this.intersectionRelationField;
            }
            set {
                this.intersectionRelationField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectionRelationSpecified {
            get {
                return this.intersectionRelationFieldSpecified;
            }
            set {
                this.intersectionRelationFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Stored separately from intersectionRelation. Nothing ties the two flags together, so
        /// either attribute may be written without the other.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public double intersectionLocation {
            get {
                return this.intersectionLocationField;
            }
            set {
                this.intersectionLocationField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectionLocationSpecified {
            get {
                return this.intersectionLocationFieldSpecified;
            }
            set {
                this.intersectionLocationFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// False only while Items is null; an empty array still reports true but writes nothing.
        /// </summary>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
