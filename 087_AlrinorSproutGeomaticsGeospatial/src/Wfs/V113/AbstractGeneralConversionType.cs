using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// 坐标转换的抽象类。
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlInclude(typeof(ConversionType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractGeneralConversionType : AbstractCoordinateOperationType
    {
    }
}
