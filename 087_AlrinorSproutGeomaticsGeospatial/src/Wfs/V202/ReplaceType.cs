/*
 * Replace transaction action that serializes one arbitrary XML element as its payload, then a
 * filter, plus input-format and coordinate-system attributes; the constructor pre-fills the filter
 * and the input format.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;

public class ReplaceType : AbstractTransactionActionType
{
    private XmlElement anyField;

    private FilterType filterField;

    private string inputFormatField;

    private string srsNameField;

    public ReplaceType()
    {
        filterField = new FilterType();
        // Matches the DefaultValue below, so XmlSerializer leaves the attribute out unless another
        // format is set.
        inputFormatField = "application/gml+xml; version=3.2";
    }

    /// <summary>
    /// Takes a single element that no other member matches; Order 0 writes it before Filter.
    /// </summary>
    [XmlAnyElement(Order = 0)]
    public XmlElement Any
    {
        get
        {
            return anyField;
        }
        set
        {
            anyField = value;
        }
    }

    [XmlElement(Namespace = "http://www.opengis.net/fes/2.0", Order = 1)]
    public FilterType Filter
    {
        get
        {
            return filterField;
        }
        set
        {
            filterField = value;
        }
    }

    [XmlAttribute]
    [DefaultValue("application/gml+xml; version=3.2")]
    public string inputFormat
    {
        get
        {
            return inputFormatField;
        }
        set
        {
            inputFormatField = value;
        }
    }

    [XmlAttribute(DataType = "anyURI")]
    public string srsName
    {
        get
        {
            return srsNameField;
        }
        set
        {
            srsNameField = value;
        }
    }

    [XmlIgnore]
    public bool AnySpecified => !object.Equals(anyField, null);

    /// <summary>
    /// True from construction, so an empty Filter element is written unless Filter is set to null.
    /// </summary>
    [XmlIgnore]
    public bool FilterSpecified => !object.Equals(filterField, null);

    [XmlIgnore]
    public bool inputFormatSpecified => !object.Equals(inputFormatField, null);

    [XmlIgnore]
    public bool srsNameSpecified => !object.Equals(srsNameField, null);
}
