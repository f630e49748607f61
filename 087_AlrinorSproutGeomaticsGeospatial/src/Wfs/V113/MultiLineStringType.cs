namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.opengis.net/gml")]
    public class MultiLineStringType : AbstractGeometricAggregateType
    {
        private LineStringPropertyType[] lineStringMemberField;

        [System.Xml.Serialization.XmlElementAttribute("lineStringMember", Order = 0)]
        public LineStringPropertyType[] lineStringMember
        {
            get
            {
                return this.lineStringMemberField;
            }
            set
            {
                this.lineStringMemberField = value;
            }
        }

        public bool lineStringMemberSpecified
        {
            get
            {
                return !object.Equals(this.lineStringMemberField, null);
            }
        }
    }
}
