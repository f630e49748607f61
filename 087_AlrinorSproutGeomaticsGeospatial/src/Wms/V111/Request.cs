using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V111
{
    /// <summary>
    /// The requests a WMS 1.1.1 server offers (the ones read here).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class Request
    {
        [XmlElement()]
        public GetMap GetMap { get; set; }

        [XmlElement()]
        public GetFeatureInfo GetFeatureInfo { get; set; }
    }
}
