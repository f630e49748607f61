/*
 * Names the spatial operators as they appear in a name attribute; the serializer matches the text
 * to member names exactly, so an unlisted operator makes reading throw.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// The names of the spatial operators.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public enum SpatialOperatorNameType
    {
        BBOX,

        Equals,

        Disjoint,

        Intersects,

        Touches,

        Crosses,

        Within,

        Contains,

        Overlaps,

        Beyond,

        DWithin
    }
}
