using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class SearchResultsType
{
    private object[] itemsField;

    private string resultSetIdField;

    private ElementSetType elementSetField;

    private bool elementSetFieldSpecified;

    private string recordSchemaField;

    private string numberOfRecordsMatchedField;

    private string numberOfRecordsReturnedField;

    private string nextRecordField;

    private System.DateTime expiresField;

    private bool expiresFieldSpecified;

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

    [XmlAttribute(DataType="anyURI")]
    public string resultSetId
    {
        get
        {
            return this.resultSetIdField;
        }
        set
        {
            this.resultSetIdField = value;
        }
    }

    [XmlAttribute]
    public ElementSetType elementSet
    {
        get
        {
            return this.elementSetField;
        }
        set
        {
            this.elementSetField = value;
        }
    }

    [XmlIgnore]
    public bool elementSetSpecified
    {
        get
        {
            return this.elementSetFieldSpecified;
        }
        set
        {
            this.elementSetFieldSpecified = value;
        }
    }

    [XmlAttribute(DataType="anyURI")]
    public string recordSchema
    {
        get
        {
            return this.recordSchemaField;
        }
        set
        {
            this.recordSchemaField = value;
        }
    }

    [XmlAttribute(DataType="nonNegativeInteger")]
    public string numberOfRecordsMatched
    {
        get
        {
            return this.numberOfRecordsMatchedField;
        }
        set
        {
            this.numberOfRecordsMatchedField = value;
        }
    }

    [XmlAttribute(DataType="nonNegativeInteger")]
    public string numberOfRecordsReturned
    {
        get
        {
            return this.numberOfRecordsReturnedField;
        }
        set
        {
            this.numberOfRecordsReturnedField = value;
        }
    }

    [XmlAttribute(DataType="nonNegativeInteger")]
    public string nextRecord
    {
        get
        {
            return this.nextRecordField;
        }
        set
        {
            this.nextRecordField = value;
        }
    }

    [XmlAttribute]
    public System.DateTime expires
    {
        get
        {
            return this.expiresField;
        }
        set
        {
            this.expiresField = value;
        }
    }

    [XmlIgnore]
    public bool expiresSpecified
    {
        get
        {
            return this.expiresFieldSpecified;
        }
        set
        {
            this.expiresFieldSpecified = value;
        }
    }
}
