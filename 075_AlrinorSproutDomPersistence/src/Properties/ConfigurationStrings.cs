namespace Alrinor.Sprout.Dom.Persistence.Properties
{
    /// <summary>
    /// File names, schema resource names and service types that the service manager reads. The
    /// predefined services' credentials are not held by this repository: they stay null.
    /// </summary>
    internal static class ConfigurationStrings
    {
        internal const string XmlInputFile_Services = "Services.xml";
        internal const string XmlInputFile_Error = "The input file '{0}' could not be read.";
        internal const string XmlSchema_Services = "Alrinor.Sprout.Dom.Persistence.Resources.Schema.services.xsd";
        internal const string XmlSchema_Error = "The services schema was not found.";
        internal const string SupportedServiceType1 = "WMS";
        internal const string SupportedServiceType2 = "WMTS";
        internal const string SupportedServiceType3 = "MapService";
        internal const string GeometrySourceVexcelUsername = null;
        internal const string GeometrySourceVexcelEncryptedPassword = null;
        internal const string GeometrySourceESRIUsername = null;
        internal const string GeometrySourceESRIEncryptedPassword = null;
    }
}
