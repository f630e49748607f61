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
public class MultiSolidType : AbstractGeometricAggregateType
{
    private SolidPropertyType[] solidMemberField;

    private SolidArrayPropertyType solidMembersField;

    /// <remarks/>
    [XmlElement("solidMember")]
    public SolidPropertyType[] solidMember
    {
        get => this.solidMemberField;
        set => this.solidMemberField = value;
    }

    /// <remarks/>
    public SolidArrayPropertyType solidMembers
    {
        get => this.solidMembersField;
        set => this.solidMembersField = value;
    }
}
