namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [XmlIncludeAttribute(typeof(TimeEdgeType))]
    [XmlIncludeAttribute(typeof(TimeNodeType))]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractTimeTopologyPrimitiveType : AbstractTimePrimitiveType {
        
        private ReferenceType complexField;

        public AbstractTimeTopologyPrimitiveType() {
            this.complexField = new ReferenceType();
        }

        [XmlElementAttribute(Order=0)]
        public ReferenceType complex {
            get {
                return this.complexField;
            }
            set {
                this.complexField = value;
            }
        }

        public bool complexSpecified {
            get {
                return !object.Equals(this.complexField, null);
            }
        }
    }
}
