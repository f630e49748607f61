/*
 * Maps one fes 2.0 spatial operator, which is identified only by its name attribute.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// A spatial operator.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/fes/2.0")]
    public class SpatialOperatorType
    {
        /// <summary>
        /// The name is kept as free text, so an operator name the code does not recognise still
        /// deserializes.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }
    }
}
