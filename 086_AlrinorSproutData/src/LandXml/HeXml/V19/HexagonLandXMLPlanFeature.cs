namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes a plan feature with its line code, onboard images and geometry.
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLPlanFeature
    {
        private HexagonLandXMLPlanFeatureLineCode lineCodeField;
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;
        private HexagonLandXMLPlanFeatureCoordGeom coordGeomField;
        private string nameField;
        private string lineColorField;
        private bool lineColorFieldSpecified;
        private LineStyleType lineStyleField;
        private bool lineStyleFieldSpecified;
        private string lineWidthField;
        private bool lineWidthFieldSpecified;

        /// <summary>
        /// Initializes a new instance of the <see cref="HexagonLandXMLPlanFeature"/> class.
        /// </summary>
        public HexagonLandXMLPlanFeature()
        {
            this.lineStyleField = LineStyleType.Solid;
        }

        /// <summary>
        /// Gets or sets the LineCode element.
        /// </summary>
        [XmlElement(Order=0)]
        public HexagonLandXMLPlanFeatureLineCode LineCode
        {
            get
            {
                return this.lineCodeField;
            }
            set
            {
                this.lineCodeField = value;
            }
        }

        /// <summary>
        /// Gets or sets the OnboardImages element.
        /// </summary>
        [XmlArray(Order=1)]
        [XmlArrayItem("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages
        {
            get
            {
                return this.onboardImagesField;
            }
            set
            {
                this.onboardImagesField = value;
            }
        }

        /// <summary>
        /// Gets or sets the CoordGeom element.
        /// </summary>
        [XmlElement(Order=2)]
        public HexagonLandXMLPlanFeatureCoordGeom CoordGeom
        {
            get
            {
                return this.coordGeomField;
            }
            set
            {
                this.coordGeomField = value;
            }
        }

        /// <summary>
        /// Gets or sets the name attribute.
        /// </summary>
        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// Gets or sets the lineColor attribute.
        /// </summary>
        [XmlAttribute]
        public string lineColor
        {
            get
            {
                return this.lineColorField;
            }
            set
            {
                this.lineColorField = value;
            }
        }

        /// <summary>
        /// Gets or sets the lineColor value specification.
        /// </summary>
        [XmlIgnore]
        public bool lineColorSpecified
        {
            get
            {
                return this.lineColorFieldSpecified;
            }
            set
            {
                this.lineColorFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the lineStyle attribute.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(LineStyleType.Solid)]
        public LineStyleType lineStyle
        {
            get
            {
                return this.lineStyleField;
            }
            set
            {
                this.lineStyleField = value;
            }
        }

        /// <summary>
        /// Gets or sets the lineStyle value specification.
        /// </summary>
        [XmlIgnore]
        public bool lineStyleSpecified
        {
            get
            {
                return this.lineStyleFieldSpecified;
            }
            set
            {
                this.lineStyleFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the lineWidth attribute.
        /// </summary>
        [XmlAttribute]
        public string lineWidth
        {
            get
            {
                return this.lineWidthField;
            }
            set
            {
                this.lineWidthField = value;
            }
        }

        /// <summary>
        /// Gets or sets the lineWidth value specification.
        /// </summary>
        [XmlIgnore]
        public bool lineWidthSpecified
        {
            get
            {
                return this.lineWidthFieldSpecified;
            }
            set
            {
                this.lineWidthFieldSpecified = value;
            }
        }
    }
}
