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
    /// ParameterValueType将运行时参数值指定为不正式的
    /// 地图投影负载表示须知2中定义的已知参数。 它
    /// 在gml中建模：usesValue属性。 它有一个选择
    /// 选择参数值或具体参数的类型
    /// 值以及该值的uom（如果适用）。 这种类型还包括
    /// 它标识零或多个协议参数的元素
    /// 值与此参数关联。 这样的引用表明，对于此
    /// 参数，应使用其他地方指定的协议参数值。
    /// 此类关联最常见的用法是将参数关联
    /// 带有该参数值将从另一个参数推导出的参数。
    /// 在这种情况下，该参数值可能会被替换为一个取消值
    /// 值集。
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ParameterValueType : AbstractGeneralParameterValueType
    {
        private object itemField;

        private ItemChoiceType3 itemElementNameField;

        private OperationParameterRefType valueOfParameterField;

        public ParameterValueType()
        {
            this.valueOfParameterField = new OperationParameterRefType();
        }

        /// <remarks/>
        [XmlElement("valueFile", typeof(string), DataType = "anyURI", Order = 0)]
        [XmlElement("value", typeof(MeasureType), Order = 0)]
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("valueList", typeof(MeasureListType), Order = 0)]
        [XmlElement("stringValue", typeof(string), Order = 0)]
        [XmlElement("dmsAngleValue", typeof(DMSAngleType), Order = 0)]
        [XmlElement("booleanValue", typeof(bool), Order = 0)]
        [XmlElement("integerValueList", typeof(string), DataType = "integer", Order = 0)]
        [XmlElement("integerValue", typeof(string), DataType = "positiveInteger", Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        [XmlElement(Order = 1)]
        public ItemChoiceType3 ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }

        /// <summary>
        /// 此参数值由指定gml：operationParameter的值导出。
        /// </summary>
        [XmlElement(Order = 2)]
        public OperationParameterRefType valueOfParameter
        {
            get
            {
                return this.valueOfParameterField;
            }
            set
            {
                this.valueOfParameterField = value;
            }
        }

        /// <remarks/>
        public bool ItemSpecified
        {
            get
            {
                return !object.Equals(this.itemField, null);
            }
        }

        /// <remarks/>
        public bool ItemElementNameSpecified
        {
            get
            {
                return !object.Equals(this.itemElementNameField, null);
            }
        }

        /// <remarks/>
        public bool valueOfParameterSpecified
        {
            get
            {
                return !object.Equals(this.valueOfParameterField, null);
            }
        }
    }
}
