/*
 * Root type for XmlSerializer when reading or writing a WFS_Capabilities document in the wfs
 * namespace, descending into the service identification, operations metadata, the feature type
 * list and the filter capabilities.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// The capabilities document of a WFS 1.1.3 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    [XmlRoot("WFS_Capabilities", Namespace = "http://www.opengis.net/wfs", IsNullable = false)]
    public class WFS_CapabilitiesType
    {
        /// <summary>
        /// The ows namespace override is required; an element of this name in the wfs namespace is
        /// skipped, and this property stays null.
        /// </summary>
        [XmlElement(Namespace = "http://www.opengis.net/ows")]
        public ServiceIdentification ServiceIdentification { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/ows")]
        public OperationsMetadata OperationsMetadata { get; set; }

        [XmlElement()]
        public FeatureTypeListType FeatureTypeList { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/ogc")]
        public Filter_Capabilities Filter_Capabilities { get; set; }

        [XmlAttribute]
        public string version { get; set; }
    }
}
