using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The HTTP Get address of a request.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Get
    {
        [XmlElement()]
        public OnlineResource OnlineResource { get; set; }
    }
}
