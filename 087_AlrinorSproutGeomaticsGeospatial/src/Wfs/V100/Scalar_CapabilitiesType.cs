/*
 * Maps the scalar filter capabilities, each of whose three parts is optional.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The scalar filter capabilities.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ogc")]
    public class Scalar_CapabilitiesType
    {
        [XmlElement()]
        public Logical_Operators Logical_Operators { get; set; }

        /// <summary>
        /// The element is written only when this is true, that is when Logical_Operators is set.
        /// Being read-only, it always follows that property.
        /// </summary>
        [XmlIgnore]
        public bool Logical_OperatorsSpecified => this.Logical_Operators != null;

        [XmlElement()]
        public Comparison_OperatorsType Comparison_Operators { get; set; }

        /// <summary>
        /// Follows Comparison_Operators, so that section is written only when it is set.
        /// </summary>
        [XmlIgnore]
        public bool Comparison_OperatorsSpecified => this.Comparison_Operators != null;

        [XmlElement()]
        public Arithmetic_OperatorsType Arithmetic_Operators { get; set; }

        /// <summary>
        /// Follows Arithmetic_Operators, so that section is written only when it is set.
        /// </summary>
        [XmlIgnore]
        public bool Arithmetic_OperatorsSpecified => this.Arithmetic_Operators != null;
    }
}
