using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The base of the catalogue record kinds.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/cat/csw/2.0.2")]
    [XmlInclude(typeof(BriefRecordType))]
    [XmlInclude(typeof(SummaryRecordType))]
    [XmlInclude(typeof(DCMIRecordType))]
    public abstract class AbstractRecordType
    {
    }
}
