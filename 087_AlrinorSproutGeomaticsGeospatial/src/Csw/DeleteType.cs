using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class DeleteType
{
    private QueryConstraintType constraintField;

    private string typeNameField;

    private string handleField;

    public QueryConstraintType Constraint
    {
        get
        {
            return this.constraintField;
        }
        set
        {
            this.constraintField = value;
        }
    }

    [XmlAttribute(DataType="anyURI")]
    public string typeName
    {
        get
        {
            return this.typeNameField;
        }
        set
        {
            this.typeNameField = value;
        }
    }

    [XmlAttribute(DataType="ID")]
    public string handle
    {
        get
        {
            return this.handleField;
        }
        set
        {
            this.handleField = value;
        }
    }
}
