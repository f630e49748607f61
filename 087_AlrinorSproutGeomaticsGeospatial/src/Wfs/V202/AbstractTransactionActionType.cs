/*
 * Shared base for the Insert and Update transaction actions, which XmlInclude registers; the
 * handle attribute is serialized only while non-null, as handleSpecified checks.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;

[XmlInclude(typeof(InsertType))]
[XmlInclude(typeof(UpdateType))]
public abstract class AbstractTransactionActionType
{
    private string handleField;

    [XmlAttribute]
    public string handle
    {
        get
        {
            return handleField;
        }
        set
        {
            handleField = value;
        }
    }

    [XmlIgnore]
    public bool handleSpecified => !object.Equals(handleField, null);
}
