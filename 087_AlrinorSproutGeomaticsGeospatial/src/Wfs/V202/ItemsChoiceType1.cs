/*
 * Names the element that each FeatureTypeType.Items entry was read from or is written as. Member
 * names must match the XML element names exactly.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The element names of <see cref="FeatureTypeType.Items"/>.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0", IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        DefaultCRS,

        NoCRS,

        OtherCRS
    }
}
