/*
 * Holds the XML namespace strings for each format version. The v2 and current values are
 * identical.
 */
namespace Telerik.Reporting.XmlSerialization
{
    internal class XmlNamespaces
    {
        internal const string v1 = "";
        internal const string v2 = "http://schemas.vendor.example/reporting/2012/2";
        internal const string vCurrent = "http://schemas.vendor.example/reporting/2012/2";
    }
}
