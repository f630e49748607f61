using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// The element kinds of <see cref="QueryExpressionTextType.Item"/>: any element, or one of the WFS 2.0 namespace.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        [XmlEnum("##any:")]
        Item,

        [XmlEnum("http://www.opengis.net/wfs/2.0:")]
        Item1
    }
}
