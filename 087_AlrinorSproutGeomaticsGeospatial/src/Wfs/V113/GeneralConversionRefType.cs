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
    /// 包含或参考gml：AbstractGeneralConversion
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class GeneralConversionRefType
    {
        private AbstractGeneralConversionType _GeneralConversionField;

        private string remoteSchemaField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public AbstractGeneralConversionType _GeneralConversion
        {
            get
            {
                return this._GeneralConversionField;
            }
            set
            {
                this._GeneralConversionField = value;
            }
        }

        /// <summary>
        /// 如果此坐标转换定义不是此文档的本地定义
        ///	（例如，如果从服务模式中引用），则原始值将不是相对于此服务模式。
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
        public bool _GeneralConversionSpecified
        {
            get
            {
                return !object.Equals(this._GeneralConversionField, null);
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
