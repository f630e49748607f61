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
public class SolidArrayPropertyType
{
    private AbstractSolidType[] _SolidField;

    /// <remarks/>
    [XmlElement("_Solid")]
    public AbstractSolidType[] _Solid
    {
        get => this._SolidField;
        set => this._SolidField = value;
    }
}
