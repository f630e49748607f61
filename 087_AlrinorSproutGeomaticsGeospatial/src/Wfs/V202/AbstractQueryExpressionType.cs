/*
 * Carries only the optional handle attribute of a query expression; child elements of a query are
 * ignored when reading because no members bind them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    /// <summary>
    /// A query expression (filter encoding 2.0).
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/fes/2.0")]
    public class AbstractQueryExpressionType
    {
        [XmlAttribute]
        public string handle { get; set; }
    }
}
