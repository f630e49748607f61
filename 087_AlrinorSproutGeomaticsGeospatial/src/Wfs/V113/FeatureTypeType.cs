/*
 * Binds one advertised feature type: its name, an optional title and abstract, and a choice of
 * spatial reference entries held in Items, with their element names in ItemsElementName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// A feature type a WFS 1.1.3 server offers.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class FeatureTypeType
    {
        [XmlElement()]
        public string Name { get; set; }

        [XmlElement()]
        public string Title { get; set; }

        [XmlIgnore]
        public bool TitleSpecified => this.Title != null;

        [XmlElement()]
        public string Abstract { get; set; }

        [XmlIgnore]
        public bool AbstractSpecified => this.Abstract != null;

        /// <summary>
        /// Entry i is a URI string for DefaultSRS or OtherSRS but is typed object for NoSRS, so
        /// check ItemsElementName[i] before casting to string.
        /// </summary>
        [XmlElement("DefaultSRS", typeof(string), DataType = "anyURI")]
        [XmlElement("NoSRS", typeof(object))]
        [XmlElement("OtherSRS", typeof(string), DataType = "anyURI")]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public bool ItemsSpecified => this.Items != null;

        /// <summary>
        /// Must hold one name per entry of Items, at the same index.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType14[] ItemsElementName { get; set; }

        [XmlIgnore]
        public bool ItemsElementNameSpecified => this.ItemsElementName != null;
    }
}
