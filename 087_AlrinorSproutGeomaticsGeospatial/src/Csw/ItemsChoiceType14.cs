using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The element names of <see cref="HTTP.Items"/>.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ows", IncludeInSchema = false)]
    public enum ItemsChoiceType14
    {
        Get,

        Post
    }
}
