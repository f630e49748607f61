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
    public class CompositeSolidType : AbstractSolidType {
        
        private SolidPropertyType[] solidMemberField;
        
        [System.Xml.Serialization.XmlElementAttribute("solidMember", Order=0)]
        public SolidPropertyType[] solidMember {
            get {
                return this.solidMemberField;
            }
            set {
                this.solidMemberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidMemberSpecified {
            get {
                return !object.Equals(solidMemberField, null);
            }
        }
    }
}
