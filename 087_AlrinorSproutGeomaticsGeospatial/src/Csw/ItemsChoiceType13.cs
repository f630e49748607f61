/*
 * Lists the Dublin Core element names, plus DC-element, that XmlSerializer uses to tell apart the
 * entries of a choice array. Each member name must equal its element name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The element names of <see cref="elementContainer.Items"/>.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://purl.org/dc/elements/1.1/", IncludeInSchema = false)]
    public enum ItemsChoiceType13
    {
        contributor,

        coverage,

        creator,

        date,

        description,

        format,

        identifier,

        language,

        publisher,

        relation,

        rights,

        source,

        subject,

        title,

        type,

        /// <summary>
        /// A hyphen cannot appear in a C# name, so XmlEnum maps DCelement to the element name
        /// DC-element.
        /// </summary>
        [XmlEnum("DC-element")]
        DCelement
    }
}
