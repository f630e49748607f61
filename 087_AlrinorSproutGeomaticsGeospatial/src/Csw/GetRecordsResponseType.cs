using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[XmlRoot("GetRecordsResponse", Namespace="http://www.opengis.net/cat/csw/2.0.2", IsNullable=false)]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class GetRecordsResponseType
{
    private string requestIdField;

    private RequestStatusType searchStatusField;

    private SearchResultsType searchResultsField;

    private string versionField;

    [XmlElement(DataType="anyURI")]
    public string RequestId
    {
        get
        {
            return this.requestIdField;
        }
        set
        {
            this.requestIdField = value;
        }
    }

    public RequestStatusType SearchStatus
    {
        get
        {
            return this.searchStatusField;
        }
        set
        {
            this.searchStatusField = value;
        }
    }

    public SearchResultsType SearchResults
    {
        get
        {
            return this.searchResultsField;
        }
        set
        {
            this.searchResultsField = value;
        }
    }

    [XmlAttribute]
    public string version
    {
        get
        {
            return this.versionField;
        }
        set
        {
            this.versionField = value;
        }
    }
}
