/*
 * Second-level feature property: a string value plus an enum label gated by labelSpecified; label
 * text outside the enum names makes reading throw.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    public class AlignmentsFeatureFeatureProperty
    {
        [XmlAttribute]
        public AlignmentsFeatureFeaturePropertyLabel label { get; set; }

        /// <summary>
        /// The serializer sets this when label is present and writes label only when it is true; a
        /// missing attribute leaves label at infraCoding with this false.
        /// </summary>
        [XmlIgnore]
        public bool labelSpecified { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>The labels of an alignment feature's property (the one callers read: code).</summary>
    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    public enum AlignmentsFeatureFeaturePropertyLabel
    {
        infraCoding,
        code,
    }
}
