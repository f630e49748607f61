/*
 * Middle level of the Alignments feature tree. It holds properties whose labels are enum-typed,
 * plus leaf Feature children.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    public class AlignmentsFeatureFeature : InframodelAbstractFeatureType
    {
        [XmlElement("Property")]
        public AlignmentsFeatureFeatureProperty[] Property { get; set; }

        [XmlElement("Feature")]
        public AlignmentsFeatureFeatureFeature[] Feature { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. It is true for any non-null Property array,
        /// including an empty one.
        /// </summary>
        [XmlIgnore]
        public bool PropertySpecified
        {
            get { return null != Property; }
        }
    }
}
