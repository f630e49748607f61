using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113 {
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class FaceType : AbstractTopoPrimitiveType {
        
        private DirectedEdgePropertyType[] directedEdgeField;
        
        private DirectedTopoSolidPropertyType[] directedTopoSolidField;
        
        private SurfacePropertyType surfacePropertyField;
        
        public FaceType() {
            this.surfacePropertyField = new SurfacePropertyType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("directedEdge", Order=0)]
        public DirectedEdgePropertyType[] directedEdge {
            get {
                return this.directedEdgeField;
            }
            set {
                this.directedEdgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("directedTopoSolid", Order=1)]
        public DirectedTopoSolidPropertyType[] directedTopoSolid {
            get {
                return this.directedTopoSolidField;
            }
            set {
                this.directedTopoSolidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SurfacePropertyType surfaceProperty {
            get {
                return this.surfacePropertyField;
            }
            set {
                this.surfacePropertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directedEdgeSpecified {
            get {
                return !object.Equals(directedEdgeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directedTopoSolidSpecified {
            get {
                return !object.Equals(directedTopoSolidField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool surfacePropertySpecified {
            get {
                return !object.Equals(surfacePropertyField, null);
            }
        }
    }
}
