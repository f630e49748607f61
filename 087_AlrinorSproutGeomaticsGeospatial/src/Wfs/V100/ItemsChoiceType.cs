/*
 * Maps each entry of RequestType.Items to the WFS element it came from; IncludeInSchema false
 * keeps this helper enum out of generated schemas.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The element names of <see cref="RequestType.Items"/>.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wfs", IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        DescribeFeatureType,

        GetFeature
    }
}
