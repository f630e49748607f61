using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// How much of each record a search returns.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/cat/csw/2.0.2")]
    public enum ElementSetType
    {
        brief,

        summary,

        full
    }
}
