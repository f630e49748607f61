/*
 * Wraps one operator name; an attribute value outside SpatialOperatorNameType makes
 * deserialization throw, and on write the member name, such as DWithin, is emitted.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    /// <summary>
    /// A spatial operator.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class SpatialOperatorType
    {
        [XmlAttribute]
        public SpatialOperatorNameType name { get; set; }
    }
}
