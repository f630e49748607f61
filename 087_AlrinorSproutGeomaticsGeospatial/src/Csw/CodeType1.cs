/*
 * Maps the OWS 1.0 CodeType, a text value with an optional codeSpace attribute, under the class
 * name CodeType1 while its XML type name stays CodeType.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// A code with its code space (OWS 1.0 CodeType).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "CodeType", Namespace = "http://www.opengis.net/ows")]
    public class CodeType1
    {
        [XmlAttribute(DataType = "anyURI")]
        public string codeSpace { get; set; }

        /// <summary>
        /// Takes the element's whole text content.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
