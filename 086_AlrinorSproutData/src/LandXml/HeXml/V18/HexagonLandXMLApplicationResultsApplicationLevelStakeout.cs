namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationLevelStakeout : ApplicationType {
        
        private string levelSetupIDField;
        
        private HeightKindType stakeoutHeightKindField;
        
        private bool stakeoutHeightKindFieldSpecified;
        
        private string designPointIDField;
        
        private double designPointEastingField;
        
        private bool designPointEastingFieldSpecified;
        
        private double designPointNorthingField;
        
        private bool designPointNorthingFieldSpecified;
        
        private double designPointOrthoHeightField;
        
        private double designPointHeightOffsetField;
        
        private bool designPointHeightOffsetFieldSpecified;
        
        private string stakedPointIDField;
        
        private double stakedDeltaHeightDiffField;
        
        private bool stakedDeltaHeightDiffFieldSpecified;
        
        private double stakedDistDiffField;
        
        private bool stakedDistDiffFieldSpecified;
        
        private double stakedHeightDiffField;
        
        private bool stakedHeightDiffFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string levelSetupID {
            get {
                return this.levelSetupIDField;
            }
            set {
                this.levelSetupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType StakeoutHeightKind {
            get {
                return this.stakeoutHeightKindField;
            }
            set {
                this.stakeoutHeightKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightKindSpecified {
            get {
                return this.stakeoutHeightKindFieldSpecified;
            }
            set {
                this.stakeoutHeightKindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignPointID {
            get {
                return this.designPointIDField;
            }
            set {
                this.designPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEasting {
            get {
                return this.designPointEastingField;
            }
            set {
                this.designPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEastingSpecified {
            get {
                return this.designPointEastingFieldSpecified;
            }
            set {
                this.designPointEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointNorthing {
            get {
                return this.designPointNorthingField;
            }
            set {
                this.designPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointNorthingSpecified {
            get {
                return this.designPointNorthingFieldSpecified;
            }
            set {
                this.designPointNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointOrthoHeight {
            get {
                return this.designPointOrthoHeightField;
            }
            set {
                this.designPointOrthoHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointHeightOffset {
            get {
                return this.designPointHeightOffsetField;
            }
            set {
                this.designPointHeightOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointHeightOffsetSpecified {
            get {
                return this.designPointHeightOffsetFieldSpecified;
            }
            set {
                this.designPointHeightOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPointID {
            get {
                return this.stakedPointIDField;
            }
            set {
                this.stakedPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDeltaHeightDiff {
            get {
                return this.stakedDeltaHeightDiffField;
            }
            set {
                this.stakedDeltaHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDeltaHeightDiffSpecified {
            get {
                return this.stakedDeltaHeightDiffFieldSpecified;
            }
            set {
                this.stakedDeltaHeightDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDistDiff {
            get {
                return this.stakedDistDiffField;
            }
            set {
                this.stakedDistDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDistDiffSpecified {
            get {
                return this.stakedDistDiffFieldSpecified;
            }
            set {
                this.stakedDistDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedHeightDiff {
            get {
                return this.stakedHeightDiffField;
            }
            set {
                this.stakedHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedHeightDiffSpecified {
            get {
                return this.stakedHeightDiffFieldSpecified;
            }
            set {
                this.stakedHeightDiffFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDeltaDistFromChPtSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDeltaDistFromChPt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout3DCoordDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout3DCoordDiff { get; set; }
    }
}
