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
    public class DirectedTopoSolidPropertyType {
        
        private TopoSolidType topoSolidField;
        
        private SignType orientationField;
        
        private string remoteSchemaField;
        
        public DirectedTopoSolidPropertyType() {
            this.topoSolidField = new TopoSolidType();
            this.orientationField = SignType.Item1;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TopoSolidType TopoSolid {
            get {
                return this.topoSolidField;
            }
            set {
                this.topoSolidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValueAttribute(SignType.Item1)]
        public SignType orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TopoSolidSpecified {
            get {
                return !object.Equals(topoSolidField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orientationSpecified {
            get {
                return !object.Equals(orientationField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(remoteSchemaField, null);
            }
        }
    }
}
