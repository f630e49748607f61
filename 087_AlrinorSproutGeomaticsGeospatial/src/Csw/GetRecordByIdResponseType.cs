using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[XmlRoot("GetRecordByIdResponse", Namespace="http://www.opengis.net/cat/csw/2.0.2", IsNullable=false)]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class GetRecordByIdResponseType
{
    private object[] itemsField;

    [XmlElement("BriefRecord", typeof(BriefRecordType))]
    [XmlElement("DCMIRecord", typeof(DCMIRecordType))]
    [XmlElement("Record", typeof(RecordType))]
    [XmlElement("SummaryRecord", typeof(SummaryRecordType))]
    public object[] Items
    {
        get
        {
            return this.itemsField;
        }
        set
        {
            this.itemsField = value;
        }
    }
}
