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
    /// 包含或参考gml：AbstractCoordinateSystem
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CoordinateSystemRefType
    {
        private AbstractCoordinateSystemType _CoordinateSystemField;

        private string remoteSchemaField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public AbstractCoordinateSystemType _CoordinateSystem
        {
            get
            {
                return this._CoordinateSystemField;
            }
            set
            {
                this._CoordinateSystemField = value;
            }
        }

        /// <summary>
        ///  如果引用的坐标系统不是本地定义，则是远程模式的URI
        /// </summary>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get
            {
                return this.remoteSchemaField;
            }
            set
            {
                this.remoteSchemaField = value;
            }
        }

        /// <remarks/>
        public bool _CoordinateSystemSpecified
        {
            get
            {
                return !object.Equals(this._CoordinateSystemField, null);
            }
        }

        /// <remarks/>
        public bool remoteSchemaSpecified
        {
            get
            {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
