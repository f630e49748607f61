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
    /// ConversionType由gml：operationMethod组成，每个参数设置为已知值。 参数可以是使用gml：operationMethod的参数，也可以是引用此或其他地方的另一个坐标操作参数的参数。
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ConversionType : AbstractGeneralConversionType
    {
        private OperationMethodRefType usesMethodField;

        private ParameterValueType[] usesValueField;

        public ConversionType()
        {
            this.usesMethodField = new OperationMethodRefType();
        }

        /// <summary>
        /// 连接此gml：generalConversion的gml：operationMethod的引用
        /// </summary>
        [XmlElement(Order = 0)]
        public OperationMethodRefType usesMethod
        {
            get
            {
                return this.usesMethodField;
            }
            set
            {
                this.usesMethodField = value;
            }
        }

        /// <summary>
        /// 与此gml：genericConversion的每个参数关联的parameterValue
        /// </summary>
        /// <remarks>
        ///GML中的坐标转换始终引用
        ///坐标变换方法定义。 中的所有其他参数
        ///这种坐标系统 所有必需的参数
        ///由此方法定义的。 可选的参数
        ///如果需要，可以在这里设置。
        /// </remarks>
        [XmlElement("usesValue", Order = 1)]
        public ParameterValueType[] usesValue
        {
            get
            {
                return this.usesValueField;
            }
            set
            {
                this.usesValueField = value;
            }
        }

        /// <remarks/>
        public bool usesMethodSpecified
        {
            get
            {
                return !object.Equals(this.usesMethodField, null);
            }
        }

        /// <remarks/>
        public bool usesValueSpecified
        {
            get
            {
                return !object.Equals(this.usesValueField, null);
            }
        }
    }
}
