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
    public class TimeInstantType : AbstractTimeGeometricPrimitiveType {
        
        private TimePositionType timePositionField;
        
        public TimeInstantType() {
            this.timePositionField = new TimePositionType();
        }
        
        [XmlElementAttribute(Order=0)]
        public TimePositionType timePosition {
            get {
                return this.timePositionField;
            }
            set {
                this.timePositionField = value;
            }
        }

        public bool timePositionSpecified {
            get {
                return !object.Equals(this.timePositionField, null);
            }
        }
    }
}
