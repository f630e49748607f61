namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Geomatics.Geospatial.Wms.V111;
    using Alrinor.Sprout.Geomatics.Geospatial.Wms.V130;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    public class Layer
    {

        private string nameField;

        private string titleField;

        private string abstractField;

        private string[] keywordListField;

        private string sRSField;

        private LatLonBoundingBox latLonBoundingBoxField;

        private BoundingBox[] boundingBoxField;

        private Dimension[] dimensionField;

        private Extent[] extentField;

        private Attribution attributionField;

        private AuthorityURL[] authorityURLField;

        private Identifier[] identifierField;

        private MetadataURL[] metadataURLField;

        private DataURL[] dataURLField;

        private FeatureListURL[] featureListURLField;

        private Style[] styleField;

        private ScaleHint scaleHintField;

        private Layer[] layer1Field;

        private LayerQueryable queryableField;

        private string cascadedField;

        private LayerOpaque opaqueField;

        private LayerNoSubsets noSubsetsField;

        private string fixedWidthField;

        private string fixedHeightField;

        /// <remarks/>
        [XmlElement]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string Abstract {
            get {
                return this.abstractField;
            }
            set {
                this.abstractField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("Keyword", IsNullable=false)]
        [XmlArray]
        public string[] KeywordList {
            get {
                return this.keywordListField;
            }
            set {
                this.keywordListField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string SRS {
            get {
                return this.sRSField;
            }
            set {
                this.sRSField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public LatLonBoundingBox LatLonBoundingBox {
            get {
                return this.latLonBoundingBoxField;
            }
            set {
                this.latLonBoundingBoxField = value;
            }
        }

        /// <remarks/>
        [XmlElement("BoundingBox")]
        public BoundingBox[] BoundingBox {
            get {
                return this.boundingBoxField;
            }
            set {
                this.boundingBoxField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Dimension")]
        public Dimension[] Dimension {
            get {
                return this.dimensionField;
            }
            set {
                this.dimensionField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Extent")]
        public Extent[] Extent {
            get {
                return this.extentField;
            }
            set {
                this.extentField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public Attribution Attribution {
            get {
                return this.attributionField;
            }
            set {
                this.attributionField = value;
            }
        }

        /// <remarks/>
        [XmlElement("AuthorityURL")]
        public AuthorityURL[] AuthorityURL {
            get {
                return this.authorityURLField;
            }
            set {
                this.authorityURLField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Identifier")]
        public Identifier[] Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }

        /// <remarks/>
        [XmlElement("MetadataURL")]
        public MetadataURL[] MetadataURL {
            get {
                return this.metadataURLField;
            }
            set {
                this.metadataURLField = value;
            }
        }

        /// <remarks/>
        [XmlElement("DataURL")]
        public DataURL[] DataURL {
            get {
                return this.dataURLField;
            }
            set {
                this.dataURLField = value;
            }
        }

        /// <remarks/>
        [XmlElement("FeatureListURL")]
        public FeatureListURL[] FeatureListURL {
            get {
                return this.featureListURLField;
            }
            set {
                this.featureListURLField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Style")]
        public Style[] Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public ScaleHint ScaleHint {
            get {
                return this.scaleHintField;
            }
            set {
                this.scaleHintField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Layer")]
        public Layer[] Layer1 {
            get {
                return this.layer1Field;
            }
            set {
                this.layer1Field = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        [DefaultValueAttribute(LayerQueryable.Item0)]
        public LayerQueryable queryable {
            get {
                return this.queryableField;
            }
            set {
                this.queryableField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string cascaded {
            get {
                return this.cascadedField;
            }
            set {
                this.cascadedField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        [DefaultValueAttribute(LayerOpaque.Item0)]
        public LayerOpaque opaque {
            get {
                return this.opaqueField;
            }
            set {
                this.opaqueField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        [DefaultValueAttribute(LayerNoSubsets.Item0)]
        public LayerNoSubsets noSubsets {
            get {
                return this.noSubsetsField;
            }
            set {
                this.noSubsetsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string fixedWidth {
            get {
                return this.fixedWidthField;
            }
            set {
                this.fixedWidthField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string fixedHeight {
            get {
                return this.fixedHeightField;
            }
            set {
                this.fixedHeightField = value;
            }
        }
    }
}
