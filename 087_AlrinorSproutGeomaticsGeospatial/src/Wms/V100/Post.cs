using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V100
{
    /// <summary>
    /// The HTTP Post address of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Post
    {
        [XmlAttribute]
        public string onlineResource { get; set; }
    }
}
