/*
 * Maps the Request element: its DescribeFeatureType and GetFeature children go into one Items
 * array, and their element names go into ItemsElementName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The requests a WFS 1.0.0 server offers (the ones read here).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class RequestType
    {
        /// <summary>
        /// The type of an entry already tells the two elements apart, and ItemsElementName holds
        /// the matching name at the same index.
        /// </summary>
        [XmlElement("DescribeFeatureType", typeof(DescribeFeatureTypeType))]
        [XmlElement("GetFeature", typeof(GetFeatureTypeType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        /// <summary>
        /// Filled when reading; when writing it needs one name per Items entry, in the same order.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }
}
