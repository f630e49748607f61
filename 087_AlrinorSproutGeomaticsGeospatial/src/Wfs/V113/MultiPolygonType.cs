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
    public class MultiPolygonType : AbstractGeometricAggregateType
    {
        private PolygonPropertyType[] polygonMemberField;

        [System.Xml.Serialization.XmlElementAttribute("polygonMember", Order = 0)]
        public PolygonPropertyType[] polygonMember
        {
            get
            {
                return this.polygonMemberField;
            }
            set
            {
                this.polygonMemberField = value;
            }
        }

        public bool polygonMemberSpecified
        {
            get
            {
                return !object.Equals(this.polygonMemberField, null);
            }
        }
    }
}
