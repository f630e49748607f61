using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.Gml.V330;
using Alrinor.Sprout.Data.Gml.V321;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    #region CrossSectionAreaType部分
    /// <remarks/>
    [Serializable()]
    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    [XmlRoot("CrossSectionAreaPropertyType", Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadCrossSectionAreaPropertyType
    {
        private RoadCrossSectionAreaType crossSectionAreaField;

        private string nilReasonField;

        private string remoteSchemaField;

        private bool ownsField;

        public RoadCrossSectionAreaPropertyType()
        {
            this.crossSectionAreaField = new RoadCrossSectionAreaType();
            this.ownsField = false;
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public RoadCrossSectionAreaType CrossSectionArea
        {
            get
            {
                return this.crossSectionAreaField;
            }
            set
            {
                this.crossSectionAreaField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string nilReason
        {
            get
            {
                return this.nilReasonField;
            }
            set
            {
                this.nilReasonField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.opengis.net/gml/3.2", DataType = "anyURI")]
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
        [XmlAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool owns
        {
            get
            {
                return this.ownsField;
            }
            set
            {
                this.ownsField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CrossSectionComponentPropertyType
    {
        private CrossSectionComponentType crossSectionComponentField;

        private string nilReasonField;

        private string remoteSchemaField;

        private bool ownsField;

        public CrossSectionComponentPropertyType()
        {
            this.crossSectionComponentField = new CrossSectionComponentType();
            this.ownsField = false;
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public CrossSectionComponentType CrossSectionComponent
        {
            get
            {
                return this.crossSectionComponentField;
            }
            set
            {
                this.crossSectionComponentField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string nilReason
        {
            get
            {
                return this.nilReasonField;
            }
            set
            {
                this.nilReasonField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.opengis.net/gml/3.2", DataType = "anyURI")]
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
        [XmlAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool owns
        {
            get
            {
                return this.ownsField;
            }
            set
            {
                this.ownsField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CrossSectionTypeComponent : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType
    {
        private CrossSectionComponentType crossSectionComponentField;

        private string nilReasonField;

        private string remoteSchemaField;

        public CrossSectionTypeComponent()
        {
            this.crossSectionComponentField = new CrossSectionComponentType();
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public CrossSectionComponentType CrossSectionComponent
        {
            get
            {
                return this.crossSectionComponentField;
            }
            set
            {
                this.crossSectionComponentField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string nilReason
        {
            get
            {
                return this.nilReasonField;
            }
            set
            {
                this.nilReasonField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.opengis.net/gml/3.2", DataType = "anyURI")]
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
    }

    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CrossSectionTypeArea : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType
    {
        private RoadCrossSectionAreaType crossSectionAreaField;

        private string nilReasonField;

        private string remoteSchemaField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public RoadCrossSectionAreaType CrossSectionArea
        {
            get
            {
                return this.crossSectionAreaField;
            }
            set
            {
                this.crossSectionAreaField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string nilReason
        {
            get
            {
                return this.nilReasonField;
            }
            set
            {
                this.nilReasonField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.opengis.net/gml/3.2", DataType = "anyURI")]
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
    }

    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CrossSectionTypeDistanceAlong
    {
        private Alrinor.Sprout.Data.Gml.V330.DistanceExpressionType distanceExpressionField;

        /// <remarks/>
        [XmlElement(Namespace = "http://www.opengis.net/gml/3.3/lr", Order = 0)]
        public Alrinor.Sprout.Data.Gml.V330.DistanceExpressionType DistanceExpression
        {
            get
            {
                return this.distanceExpressionField;
            }
            set
            {
                this.distanceExpressionField = value;
            }
        }
    }
    #endregion
}
