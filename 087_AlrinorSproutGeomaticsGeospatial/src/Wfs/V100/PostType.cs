using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100
{
    /// <summary>
    /// The HTTP Post address of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wfs")]
    public class PostType
    {
        [XmlAttribute]
        public string onlineResource { get; set; }
    }
}
