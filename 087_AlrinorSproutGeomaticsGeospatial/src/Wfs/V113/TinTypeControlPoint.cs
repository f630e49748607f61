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
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/gml")]
    public class TinTypeControlPoint {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("pos", typeof(DirectPositionType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("posList", typeof(DirectPositionListType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("pointProperty", typeof(PointPropertyType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified {
            get {
                return !object.Equals(itemField, null);
            }
        }
    }
}
