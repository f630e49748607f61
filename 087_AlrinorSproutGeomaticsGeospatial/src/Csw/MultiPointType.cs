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
public class MultiPointType : AbstractGeometricAggregateType
{
    private PointPropertyType[] pointMemberField;

    private PointType[] pointMembersField;

    /// <remarks/>
    [XmlElement("pointMember")]
    public PointPropertyType[] pointMember
    {
        get => this.pointMemberField;
        set => this.pointMemberField = value;
    }

    /// <remarks/>
    [XmlArrayItem("Point", IsNullable = false)]
    public PointType[] pointMembers
    {
        get => this.pointMembersField;
        set => this.pointMembersField = value;
    }
}
