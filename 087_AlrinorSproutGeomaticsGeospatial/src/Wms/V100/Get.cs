using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V100
{
    /// <summary>
    /// The HTTP Get address of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Get
    {
        [XmlAttribute]
        public string onlineResource { get; set; }
    }
}
