namespace Alrinor.Sprout.Properties
{
    /// <summary>
    /// The program's shared request texts that the catalogue (CSW) client reads: the names and values of the
    /// CSW request parameters and the media type of a posted request.
    /// </summary>
    internal static class Resources
    {
        internal static string ApiServer_GetCapabilities => "GetCapabilities";

        internal static string ApiServer_GetRecords => "GetRecords";

        internal static string ApiServer_Request => "request";

        internal static string ApiServer_RequestMethodPost => "POST";

        internal static string CSW_AcceptVersions => "AcceptVersions";

        internal static string CSW_Service => "service";

        internal static string CSW_Service_Csw => "CSW";

        internal static string CSW_XmlMediaType => "application/xml";

        internal static string CSW_XmlTags_Seperator => " ";

        internal static string CswVersion_202 => "2.0.2";
    }
}
