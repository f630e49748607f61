namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The network connection of an RTK position's data site: the NTRIP mount point and the virtual base station's address.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfoDataSiteIDRef
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NTRIPMountPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VirtualBaseStationIPAddress { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VirtualBaseStationPort { get; set; }
    }
}
