/*
 * Maps the FeatureTypeList element of a WFS 1.1.0 capabilities document.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    /// <summary>
    /// The feature types a WFS 1.1.0 server offers.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class FeatureTypeListType
    {
        /// <summary>
        /// Each FeatureType child becomes one entry, in document order, and the array stays null
        /// when there are none.
        /// </summary>
        [XmlElement("FeatureType")]
        public FeatureTypeType[] FeatureType { get; set; }
    }
}
