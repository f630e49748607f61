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
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class TimeNodeType : AbstractTimeTopologyPrimitiveType {
        
        private TimeEdgePropertyType[] previousEdgeField;
        
        private TimeEdgePropertyType[] nextEdgeField;
        
        private TimeInstantPropertyType positionField;
        
        public TimeNodeType() {
            this.positionField = new TimeInstantPropertyType();
        }
        
        [XmlElementAttribute("previousEdge", Order=0)]
        public TimeEdgePropertyType[] previousEdge {
            get {
                return this.previousEdgeField;
            }
            set {
                this.previousEdgeField = value;
            }
        }
        
        [XmlElementAttribute("nextEdge", Order=1)]
        public TimeEdgePropertyType[] nextEdge {
            get {
                return this.nextEdgeField;
            }
            set {
                this.nextEdgeField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public TimeInstantPropertyType position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        public bool previousEdgeSpecified {
            get {
                return !object.Equals(this.previousEdgeField, null);
            }
        }
        
        public bool nextEdgeSpecified {
            get {
                return !object.Equals(this.nextEdgeField, null);
            }
        }
        
        public bool positionSpecified {
            get {
                return !object.Equals(this.positionField, null);
            }
        }
    }
}
