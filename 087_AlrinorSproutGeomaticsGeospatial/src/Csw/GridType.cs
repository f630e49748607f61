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
[XmlInclude(typeof(RectifiedGridType))]
public class GridType : AbstractGeometryType
{
    private GridLimitsType limitsField;

    private string[] axisNameField;

    private string dimensionField;

    /// <remarks/>
    public GridLimitsType limits
    {
        get => this.limitsField;
        set => this.limitsField = value;
    }

    /// <remarks/>
    [XmlElement("axisName")]
    public string[] axisName
    {
        get => this.axisNameField;
        set => this.axisNameField = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "positiveInteger")]
    public string dimension
    {
        get => this.dimensionField;
        set => this.dimensionField = value;
    }
}
