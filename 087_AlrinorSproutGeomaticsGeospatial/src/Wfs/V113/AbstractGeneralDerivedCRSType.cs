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
    /// 衍生坐标系的抽象基类。 通用派生CRS类型允许使用不包含参数坐标系的CRS来构造任何派生CRS。 这与gml：SingleCRSType类型形成对比，在该类型中，州映射功能并不常见，必须正式定义。
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlInclude(typeof(ProjectedCRSType))]
    [XmlInclude(typeof(DerivedCRSType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractGeneralDerivedCRSType : AbstractReferenceSystemType
    {
        private CoordinateReferenceSystemRefType baseCRSField;

        private GeneralConversionRefType definedByConversionField;

        public AbstractGeneralDerivedCRSType()
        {
            this.definedByConversionField = new GeneralConversionRefType();
            this.baseCRSField = new CoordinateReferenceSystemRefType();
        }

        /// <summary>
        /// 引用了将基于计算出此坐标参考系的基于底层的独立CRS
        /// </summary>
        [XmlElement(Order = 0)]
        public CoordinateReferenceSystemRefType baseCRS
        {
            get
            {
                return this.baseCRSField;
            }
            set
            {
                this.baseCRSField = value;
            }
        }

        /// <summary>
        /// 引用了从基本坐标系定义此衍生坐标系的坐标转换定义
        /// </summary>
        [XmlElement(Order = 1)]
        public GeneralConversionRefType definedByConversion
        {
            get
            {
                return this.definedByConversionField;
            }
            set
            {
                this.definedByConversionField = value;
            }
        }

        /// <remarks/>
        public bool baseCRSSpecified
        {
            get
            {
                return !object.Equals(this.baseCRSField, null);
            }
        }

        /// <remarks/>
        public bool definedByConversionSpecified
        {
            get
            {
                return !object.Equals(this.definedByConversionField, null);
            }
        }
    }
}
