using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.Gml.V311
{

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("_TimeComplex", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    [XmlInclude(typeof(TimeTopologyComplexType))]
    public abstract class AbstractTimeComplexType : AbstractTimeObjectType {
    }
    
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlRoot("TimeTopologyComplex", Namespace="http://www.opengis.net/gml", IsNullable=false)]
    public class TimeTopologyComplexType : AbstractTimeComplexType {
        
        private TimeTopologyPrimitivePropertyType[] primitiveField;
        
        [XmlElement("primitive", Order=0)]
        public TimeTopologyPrimitivePropertyType[] primitive {
            get {
                return this.primitiveField;
            }
            set {
                this.primitiveField = value;
            }
        }
        
        public bool primitiveSpecified {
            get {
                return !object.Equals(this.primitiveField, null);
            }
        }
    }
}
