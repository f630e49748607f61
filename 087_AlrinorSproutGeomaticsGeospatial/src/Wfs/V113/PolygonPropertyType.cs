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
    public class PolygonPropertyType
    {
        private PolygonType polygonField;

        private string remoteSchemaField;

        public PolygonPropertyType()
        {
            this.polygonField = new PolygonType();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public PolygonType Polygon
        {
            get
            {
                return this.polygonField;
            }
            set
            {
                this.polygonField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "anyURI", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string remoteSchema
        {
            get
            {
                return this.remoteSchemaField;
            }
            set
            {
                this.remoteSchemaField = value;
            }
        }

        public bool PolygonSpecified
        {
            get
            {
                return !object.Equals(this.polygonField, null);
            }
        }

        public bool remoteSchemaSpecified
        {
            get
            {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
