namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationTraverse : ApplicationType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravObserver { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravClosed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravEnded { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjusted { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointRole { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TravNumberSets { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanHz { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanHzSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanVert { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanVertSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed1DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed2DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedAngMisc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedAngMiscSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedEastError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedEastErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedNorthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedNorthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedTotalDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedTotalDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravTPSSetupID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartStationID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndStationID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStartAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravStartAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEndAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravHzAdjustMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravVertAdjustMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAnglAdjustMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartAzimuthPointID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndAzimuthPointID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust1DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust2DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAngMisc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAngMiscSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustLgthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtScaleFact { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtScaleFactSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtRotAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtRotAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtEastShft { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtEastShftSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtNorthShft { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtNorthShftSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistStdDevSpecified { get; set; }
    }
}
