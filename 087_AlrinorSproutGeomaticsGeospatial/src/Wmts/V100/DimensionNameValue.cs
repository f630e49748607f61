/*
 * Maps one dimension value: its name attribute plus the element text as Value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    /// <summary>
    /// A dimension value of a GetTile request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wmts/1.0")]
    public class DimensionNameValue
    {
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// XmlText puts the whole element content into Value, and the name comes from the
        /// attribute.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
