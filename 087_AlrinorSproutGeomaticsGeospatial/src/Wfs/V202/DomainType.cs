/*
 * Reads a named constraint: the name attribute plus an AllowedValues wrapper whose Value children
 * become the string array, so two Value elements give a two-entry array.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// A named constraint with its allowed values (OWS 1.1).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class DomainType
    {
        [XmlArray(Namespace = "http://www.opengis.net/ows/1.1")]
        [XmlArrayItem("Value", IsNullable = false)]
        public string[] AllowedValues { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }
}
