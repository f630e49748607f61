using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// How a property value is updated.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/wfs/2.0")]
    public enum UpdateActionType
    {
        replace,

        insertBefore,

        insertAfter,

        remove
    }
}
