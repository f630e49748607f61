/*
 * Binds one WFS 2.0 feature type: its name, any number of language-tagged titles and abstracts,
 * and a choice of CRS entries whose element names sit in a parallel array.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// A feature type a WFS 2.0 server offers.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0")]
    public class FeatureTypeType
    {
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement("Title")]
        public Title[] Title { get; set; }

        /// <summary>
        /// True whenever the array exists, even when it is empty.
        /// </summary>
        [XmlIgnore]
        public bool TitleSpecified => this.Title != null;

        [XmlElement("Abstract")]
        public Abstract[] Abstract { get; set; }

        [XmlIgnore]
        public bool AbstractSpecified => this.Abstract != null;

        /// <summary>
        /// DefaultCRS and OtherCRS entries are URI strings and NoCRS entries are not, so check
        /// ItemsElementName[i] before casting Items[i].
        /// </summary>
        [XmlElement("DefaultCRS", typeof(string), DataType = "anyURI")]
        [XmlElement("NoCRS", typeof(object))]
        [XmlElement("OtherCRS", typeof(string), DataType = "anyURI")]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public bool ItemsSpecified => this.Items != null;

        /// <summary>
        /// One name per entry of Items, at the same index.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName { get; set; }

        [XmlIgnore]
        public bool ItemsElementNameSpecified => this.ItemsElementName != null;
    }
}
