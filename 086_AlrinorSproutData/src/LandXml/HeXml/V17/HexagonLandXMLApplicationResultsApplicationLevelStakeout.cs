namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationLevelStakeout : ApplicationType
    {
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string levelSetupID
        {
            get
            {
                return this.levelSetupIDField;
            }
            set
            {
                this.levelSetupIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType StakeoutHeightKind
        {
            get
            {
                return this.stakeoutHeightKindField;
            }
            set
            {
                this.stakeoutHeightKindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightKindSpecified
        {
            get
            {
                return this.stakeoutHeightKindFieldSpecified;
            }
            set
            {
                this.stakeoutHeightKindFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignPointID
        {
            get
            {
                return this.designPointIDField;
            }
            set
            {
                this.designPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEasting
        {
            get
            {
                return this.designPointEastingField;
            }
            set
            {
                this.designPointEastingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEastingSpecified
        {
            get
            {
                return this.designPointEastingFieldSpecified;
            }
            set
            {
                this.designPointEastingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointNorthing
        {
            get
            {
                return this.designPointNorthingField;
            }
            set
            {
                this.designPointNorthingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointNorthingSpecified
        {
            get
            {
                return this.designPointNorthingFieldSpecified;
            }
            set
            {
                this.designPointNorthingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointOrthoHeight
        {
            get
            {
                return this.designPointOrthoHeightField;
            }
            set
            {
                this.designPointOrthoHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointHeightOffset
        {
            get
            {
                return this.designPointHeightOffsetField;
            }
            set
            {
                this.designPointHeightOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointHeightOffsetSpecified
        {
            get
            {
                return this.designPointHeightOffsetFieldSpecified;
            }
            set
            {
                this.designPointHeightOffsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPointID
        {
            get
            {
                return this.stakedPointIDField;
            }
            set
            {
                this.stakedPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDeltaHeightDiff
        {
            get
            {
                return this.stakedDeltaHeightDiffField;
            }
            set
            {
                this.stakedDeltaHeightDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDeltaHeightDiffSpecified
        {
            get
            {
                return this.stakedDeltaHeightDiffFieldSpecified;
            }
            set
            {
                this.stakedDeltaHeightDiffFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedDistDiff
        {
            get
            {
                return this.stakedDistDiffField;
            }
            set
            {
                this.stakedDistDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedDistDiffSpecified
        {
            get
            {
                return this.stakedDistDiffFieldSpecified;
            }
            set
            {
                this.stakedDistDiffFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakedHeightDiff
        {
            get
            {
                return this.stakedHeightDiffField;
            }
            set
            {
                this.stakedHeightDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedHeightDiffSpecified
        {
            get
            {
                return this.stakedHeightDiffFieldSpecified;
            }
            set
            {
                this.stakedHeightDiffFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPoint { get; set; }
    }
}
