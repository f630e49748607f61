/*
 * Tags each FeatureTypeType.Items entry with its element name; IncludeInSchema = false keeps the
 * enum out of exported schemas, while the serializer still uses it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    /// <summary>
    /// The element names of <see cref="FeatureTypeType.Items"/>.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wfs", IncludeInSchema = false)]
    public enum ItemsChoiceType14
    {
        DefaultSRS,

        NoSRS,

        OtherSRS
    }
}
