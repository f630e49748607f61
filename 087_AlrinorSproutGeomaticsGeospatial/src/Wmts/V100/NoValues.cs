namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/ows/1.1")]
    public class NoValues
    {
    }
}
