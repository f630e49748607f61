/*
 * Root mapping for a WFS 2.0 WFS_Capabilities document. XmlSerializer starts here and descends
 * into the service identification, operations, feature types and filter capabilities, each bound
 * to its own namespace per property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The capabilities document of a WFS 2.0 server.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0")]
    [XmlRoot("WFS_Capabilities", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
    public class WFS_CapabilitiesType
    {
        /// <summary>
        /// This property overrides the wfs namespace of the type, so ServiceIdentification is
        /// matched in the ows 1.1 namespace.
        /// </summary>
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public ServiceIdentification ServiceIdentification { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public OperationsMetadata OperationsMetadata { get; set; }

        /// <summary>
        /// Expects a FeatureTypeList wrapper that holds FeatureType children; each child becomes
        /// one FeatureTypeType.
        /// </summary>
        [XmlArray("FeatureTypeList")]
        [XmlArrayItem("FeatureType", IsNullable = false)]
        public FeatureTypeType[] FeatureTypeList { get; set; }

        [XmlElement(Namespace = "http://www.opengis.net/fes/2.0")]
        public Filter_Capabilities Filter_Capabilities { get; set; }

        /// <summary>
        /// version is an unqualified attribute kept as text, so it is neither parsed nor compared
        /// here.
        /// </summary>
        [XmlAttribute]
        public string version { get; set; }
    }
}
