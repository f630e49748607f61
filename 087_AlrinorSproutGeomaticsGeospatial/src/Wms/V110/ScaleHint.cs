using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    /// <summary>
    /// The scale range a layer is meant for.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ScaleHint
    {
        [XmlAttribute]
        public string min { get; set; }

        [XmlAttribute]
        public string max { get; set; }
    }
}
