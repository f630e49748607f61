/*
 * Holds one allowed value as plain text in the OWS 1.1 namespace, and XML serialization maps the
 * element's text content directly to Value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// An allowed value (OWS 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class ValueType
    {
        [XmlText]
        public string Value { get; set; }
    }
}
