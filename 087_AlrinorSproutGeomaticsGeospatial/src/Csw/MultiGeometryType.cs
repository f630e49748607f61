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
public class MultiGeometryType : AbstractGeometricAggregateType
{
    private GeometryPropertyType[] geometryMemberField;

    private AbstractGeometryType[] geometryMembersField;

    /// <remarks/>
    [XmlElement("geometryMember")]
    public GeometryPropertyType[] geometryMember
    {
        get => this.geometryMemberField;
        set => this.geometryMemberField = value;
    }

    /// <remarks/>
    [XmlArrayItem("_Geometry", IsNullable = false)]
    public AbstractGeometryType[] geometryMembers
    {
        get => this.geometryMembersField;
        set => this.geometryMembersField = value;
    }
}
