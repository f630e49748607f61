namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class PriorityLocationPropertyType : LocationPropertyType {
        private string priorityField;

        public PriorityLocationPropertyType() {
        }

        [XmlAttribute()]
        public string priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }

        public bool prioritySpecified {
            get {
                return !object.Equals(this.priorityField, null);
            }
        }
    }
}
