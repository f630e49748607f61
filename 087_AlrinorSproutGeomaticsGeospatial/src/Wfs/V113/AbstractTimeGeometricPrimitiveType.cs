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
    [XmlIncludeAttribute(typeof(TimePeriodType))]
    [XmlIncludeAttribute(typeof(TimeInstantType))]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractTimeGeometricPrimitiveType : AbstractTimePrimitiveType {
        
        private string frameField;

        [XmlAttributeAttribute(DataType="anyURI")]
        [System.ComponentModel.DefaultValueAttribute("#ISO-8601")]
        public string frame {
            get {
                return this.frameField;
            }
            set {
                this.frameField = value;
            }
        }

        public bool frameSpecified {
            get {
                return !object.Equals(this.frameField, null);
            }
        }
    }
}
