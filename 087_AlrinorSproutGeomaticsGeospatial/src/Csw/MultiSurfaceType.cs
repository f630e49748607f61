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
public class MultiSurfaceType : AbstractGeometricAggregateType
{
    private SurfacePropertyType[] surfaceMemberField;

    private AbstractSurfaceType[] surfaceMembersField;

    /// <remarks/>
    [XmlElement("surfaceMember")]
    public SurfacePropertyType[] surfaceMember
    {
        get => this.surfaceMemberField;
        set => this.surfaceMemberField = value;
    }

    /// <remarks/>
    [XmlArrayItem("_Surface", IsNullable = false)]
    public AbstractSurfaceType[] surfaceMembers
    {
        get => this.surfaceMembersField;
        set => this.surfaceMembersField = value;
    }
}
