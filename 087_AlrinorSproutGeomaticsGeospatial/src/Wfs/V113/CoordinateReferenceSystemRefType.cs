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
    /// 包含或参考gml：AbstractReferenceSystem
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CoordinateReferenceSystemRefType
    {
        private AbstractReferenceSystemType _CoordinateReferenceSystemField;

        private string remoteSchemaField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public AbstractReferenceSystemType _CoordinateReferenceSystem
        {
            get
            {
                return this._CoordinateReferenceSystemField;
            }
            set
            {
                this._CoordinateReferenceSystemField = value;
            }
        }

        /// <summary>
        /// 如果引用的CRS不是本地定义，则为远程模式的URI。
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
        public bool _CoordinateReferenceSystemSpecified
        {
            get
            {
                return !object.Equals(this._CoordinateReferenceSystemField, null);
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
