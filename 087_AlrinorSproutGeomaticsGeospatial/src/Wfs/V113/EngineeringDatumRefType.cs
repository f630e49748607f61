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
    /// 包含或引用GML EngineeringDatum
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class EngineeringDatumRefType
    {
        private EngineeringDatumType engineeringDatumField;

        private string remoteSchemaField;

        public EngineeringDatumRefType()
        {
            this.engineeringDatumField = new EngineeringDatumType();
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public EngineeringDatumType EngineeringDatum
        {
            get
            {
                return this.engineeringDatumField;
            }
            set
            {
                this.engineeringDatumField = value;
            }
        }

        /// <summary>
        ///  如果未本地定义EngineeringDatum，则为远程EngineeringDatum对象的URI。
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
        public bool EngineeringDatumSpecified
        {
            get
            {
                return !object.Equals(this.engineeringDatumField, null);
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
