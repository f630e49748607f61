/*
 * Maps the WMS 1.0.7 user-defined symbolization flags as four boolean attributes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107
{
    /// <summary>
    /// Which user-defined symbolization a WMS 1.0.7 server supports.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class UserDefinedSymbolization
    {
        /// <summary>
        /// With no Specified companions, an absent attribute reads as false, and every flag is
        /// always written, including false values.
        /// </summary>
        [XmlAttribute]
        public bool SupportSLD { get; set; }

        [XmlAttribute]
        public bool UserLayer { get; set; }

        [XmlAttribute]
        public bool UserStyle { get; set; }

        [XmlAttribute]
        public bool RemoteWFS { get; set; }
    }
}
