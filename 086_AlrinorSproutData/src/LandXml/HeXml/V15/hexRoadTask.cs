namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    /// <summary>
    /// The road tasks a RoadRunner road result names in its RoadTask text (the import matches the text
    /// against these names; any other text is read as a surface (DTM) result).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    public enum hexRoadTask
    {
        Layer,
        Roadline,
        Slope,
        Stringline,
        LeftRight,
    }
}
