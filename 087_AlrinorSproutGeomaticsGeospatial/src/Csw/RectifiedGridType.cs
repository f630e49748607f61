using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class RectifiedGridType : GridType
{
    private PointPropertyType originField;

    private VectorType[] offsetVectorField;

    /// <remarks/>
    public PointPropertyType origin
    {
        get => this.originField;
        set => this.originField = value;
    }

    /// <remarks/>
    [XmlElement("offsetVector")]
    public VectorType[] offsetVector
    {
        get => this.offsetVectorField;
        set => this.offsetVectorField = value;
    }
}
