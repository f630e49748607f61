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
    /// gml:EngineeringCRS 引用了独立的水平，高度或时序坐标系工程参考系方法
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class EngineeringCRSType : AbstractReferenceSystemType
    {
        private CoordinateSystemRefType usesCSField;

        private EngineeringDatumRefType usesEngineeringDatumField;

        public EngineeringCRSType()
        {
            this.usesEngineeringDatumField = new EngineeringDatumRefType();
            this.usesCSField = new CoordinateSystemRefType();
        }

        /// <summary>
        ///  连接此坐标参考系的坐标系引用
        /// </summary>
        /// <remarks>
        ///此参考应直接指向现有的坐标系统
        ///文档内部的描述，但可能会指出
        ///现有外部工程坐标系描述
        ///文件的.gml转换成远程模块
        ///模式和非工程坐标系描述。 如果此参考没有指向工程坐标系 ，则为列出的此模式
        ///URN 应指定处理要求。
        /// </remarks>
        [XmlElement(Order = 0)]
        public CoordinateSystemRefType usesCS
        {
            get
            {
                return this.usesCSField;
            }
            set
            {
                this.usesCSField = value;
            }
        }

        /// <summary>
        ///  连接此坐标参考系的工程基准坐标系引用
        /// </summary>
        /// <remarks>
        ///此参考应指向
        ///现有的工程原点随我移动
        ///通常在远程GML文档中描述，
        ///而不是服务模式。
        /// </remarks>
        [XmlElement(Order = 1)]
        public EngineeringDatumRefType usesEngineeringDatum
        {
            get
            {
                return this.usesEngineeringDatumField;
            }
            set
            {
                this.usesEngineeringDatumField = value;
            }
        }

        /// <remarks/>
        public bool usesCSSpecified
        {
            get
            {
                return !object.Equals(this.usesCSField, null);
            }
        }

        /// <remarks/>
        public bool usesEngineeringDatumSpecified
        {
            get
            {
                return !object.Equals(this.usesEngineeringDatumField, null);
            }
        }
    }
}
