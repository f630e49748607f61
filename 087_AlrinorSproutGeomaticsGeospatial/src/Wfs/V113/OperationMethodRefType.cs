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
    /// 包含或引用gml：operationMethod
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OperationMethodRefType
    {
        private OperationMethodType operationMethodField;

        private string remoteSchemaField;

        public OperationMethodRefType()
        {
            this.operationMethodField = new OperationMethodType();
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public OperationMethodType OperationMethod
        {
            get
            {
                return this.operationMethodField;
            }
            set
            {
                this.operationMethodField = value;
            }
        }

        /// <summary>
        /// 如果引用的gml：operationMethod不是在此文档中本地定义的，则是远程模式的URI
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
        public bool OperationMethodSpecified
        {
            get
            {
                return !object.Equals(this.operationMethodField, null);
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
