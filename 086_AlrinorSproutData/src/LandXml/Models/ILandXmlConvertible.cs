namespace Alrinor.Sprout.Data.LandXml.Models
{
    /// <summary>
    /// A vendor root (an Inframodel LandXML document) that turns itself into a plain LandXML object,
    /// so that LandXmlFile can treat it like a LandXML 1.0, 1.1 or 1.2 root.
    /// </summary>
    public interface ILandXmlConvertible
    {
        object ToLandXml();
    }
}
