namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationStakeout : ApplicationType
    {
        
        private CoordinateKindType stakeoutCoordinateSystemKindField;
        
        private bool stakeoutCoordinateSystemKindFieldSpecified;
        
        private GeodeticDatumKindType stakeoutDatumKindField;
        
        private bool stakeoutDatumKindFieldSpecified;
        
        private HeightKindType stakeoutHeightKindField;
        
        private bool stakeoutHeightKindFieldSpecified;
        
        private string designPointIDField;
        
        private double designPointEastingField;
        
        private double designPointNorthingField;
        
        private double designPointEllHeightField;
        
        private bool designPointEllHeightFieldSpecified;
        
        private double designPointOrthoHeightField;
        
        private bool designPointOrthoHeightFieldSpecified;
        
        private double designPointHeightOffsetField;
        
        private bool designPointHeightOffsetFieldSpecified;
        
        private string stakedPointIDField;
        
        private double stakedPointAzimuthField;
        
        private bool stakedPointAzimuthFieldSpecified;
        
        private bool stakeoutDTMHeightField;
        
        private bool stakeoutDTMHeightFieldSpecified;
        
        private double stakeout1DCoordDiffField;
        
        private bool stakeout1DCoordDiffFieldSpecified;
        
        private double stakeout2DCoordDiffField;
        
        private bool stakeout2DCoordDiffFieldSpecified;
        
        private double stakeout3DCoordDiffField;
        
        private bool stakeout3DCoordDiffFieldSpecified;
        
        private double stakeoutEastingDiffField;
        
        private bool stakeoutEastingDiffFieldSpecified;
        
        private double stakeoutNorthingDiffField;
        
        private bool stakeoutNorthingDiffFieldSpecified;
        
        private double stakeoutHeightDiffField;
        
        private bool stakeoutHeightDiffFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateKindType StakeoutCoordinateSystemKind
        {
            get
            {
                return this.stakeoutCoordinateSystemKindField;
            }
            set
            {
                this.stakeoutCoordinateSystemKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutCoordinateSystemKindSpecified
        {
            get
            {
                return this.stakeoutCoordinateSystemKindFieldSpecified;
            }
            set
            {
                this.stakeoutCoordinateSystemKindFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKindType StakeoutDatumKind
        {
            get
            {
                return this.stakeoutDatumKindField;
            }
            set
            {
                this.stakeoutDatumKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDatumKindSpecified
        {
            get
            {
                return this.stakeoutDatumKindFieldSpecified;
            }
            set
            {
                this.stakeoutDatumKindFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointEllHeight
        {
            get
            {
                return this.designPointEllHeightField;
            }
            set
            {
                this.designPointEllHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointEllHeightSpecified
        {
            get
            {
                return this.designPointEllHeightFieldSpecified;
            }
            set
            {
                this.designPointEllHeightFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointOrthoHeightSpecified
        {
            get
            {
                return this.designPointOrthoHeightFieldSpecified;
            }
            set
            {
                this.designPointOrthoHeightFieldSpecified = value;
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
        public double StakedPointAzimuth
        {
            get
            {
                return this.stakedPointAzimuthField;
            }
            set
            {
                this.stakedPointAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakedPointAzimuthSpecified
        {
            get
            {
                return this.stakedPointAzimuthFieldSpecified;
            }
            set
            {
                this.stakedPointAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StakeoutDTMHeight
        {
            get
            {
                return this.stakeoutDTMHeightField;
            }
            set
            {
                this.stakeoutDTMHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDTMHeightSpecified
        {
            get
            {
                return this.stakeoutDTMHeightFieldSpecified;
            }
            set
            {
                this.stakeoutDTMHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout1DCoordDiff
        {
            get
            {
                return this.stakeout1DCoordDiffField;
            }
            set
            {
                this.stakeout1DCoordDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout1DCoordDiffSpecified
        {
            get
            {
                return this.stakeout1DCoordDiffFieldSpecified;
            }
            set
            {
                this.stakeout1DCoordDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout2DCoordDiff
        {
            get
            {
                return this.stakeout2DCoordDiffField;
            }
            set
            {
                this.stakeout2DCoordDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout2DCoordDiffSpecified
        {
            get
            {
                return this.stakeout2DCoordDiffFieldSpecified;
            }
            set
            {
                this.stakeout2DCoordDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stakeout3DCoordDiff
        {
            get
            {
                return this.stakeout3DCoordDiffField;
            }
            set
            {
                this.stakeout3DCoordDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stakeout3DCoordDiffSpecified
        {
            get
            {
                return this.stakeout3DCoordDiffFieldSpecified;
            }
            set
            {
                this.stakeout3DCoordDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutEastingDiff
        {
            get
            {
                return this.stakeoutEastingDiffField;
            }
            set
            {
                this.stakeoutEastingDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutEastingDiffSpecified
        {
            get
            {
                return this.stakeoutEastingDiffFieldSpecified;
            }
            set
            {
                this.stakeoutEastingDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutNorthingDiff
        {
            get
            {
                return this.stakeoutNorthingDiffField;
            }
            set
            {
                this.stakeoutNorthingDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutNorthingDiffSpecified
        {
            get
            {
                return this.stakeoutNorthingDiffFieldSpecified;
            }
            set
            {
                this.stakeoutNorthingDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHeightDiff
        {
            get
            {
                return this.stakeoutHeightDiffField;
            }
            set
            {
                this.stakeoutHeightDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightDiffSpecified
        {
            get
            {
                return this.stakeoutHeightDiffFieldSpecified;
            }
            set
            {
                this.stakeoutHeightDiffFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndTimeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? EndTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesignPointElevationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DesignPointElevation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutElevationSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutElevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHeightTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutVertDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutVertDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutHorzDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutHorzDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutElevationDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutElevationDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutCutFillSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StakeoutDTMHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StakeoutDTMHeightDiff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime PointTimeUTC { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ApplicationResult { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Method { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Number { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public HexagonLandXMLApplicationResultsApplicationLevelStakeout ApplicationLevelStakeout { get; set; }
    }
}
