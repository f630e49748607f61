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
    public class SolidPropertyType {
        
        private AbstractSolidType _SolidField;
        
        private string remoteSchemaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AbstractSolidType _Solid {
            get {
                return this._SolidField;
            }
            set {
                this._SolidField = value;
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
        public bool _SolidSpecified {
            get {
                return !object.Equals(_SolidField, null);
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
