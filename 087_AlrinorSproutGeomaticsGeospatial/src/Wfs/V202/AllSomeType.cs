using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// Whether all or some of the features are locked.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0")]
    public enum AllSomeType
    {
        ALL,

        SOME
    }
}
