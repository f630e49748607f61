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
public class MultiCurveType : AbstractGeometricAggregateType
{
    private CurvePropertyType[] curveMemberField;

    private AbstractCurveType[] curveMembersField;

    /// <remarks/>
    [XmlElement("curveMember")]
    public CurvePropertyType[] curveMember
    {
        get => this.curveMemberField;
        set => this.curveMemberField = value;
    }

    /// <remarks/>
    [XmlArrayItem("_Curve", IsNullable = false)]
    public AbstractCurveType[] curveMembers
    {
        get => this.curveMembersField;
        set => this.curveMembersField = value;
    }
}
