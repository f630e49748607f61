namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Globalization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V12;

    internal sealed partial class HeXml12FileImport
    {
        public HeXml12FileImport(Alrinor.Sprout.Data.LandXml.V12.LandXML rawLandXml, System.IO.Stream stream, string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            // Marks the data source as format version 1.2.
            DataSource.Version = new Alrinor.Sprout.Dom.VersionInfo { Major = 1, Minor = 2 };
            // Null when the file carries no vendor-specific root; later steps check for this.
            rawHexagonLandXml = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXML>(rawLandXml.Items));
        }

        /// <summary>
        /// The numbers of the file are written with the invariant format.
        /// </summary>
        private static readonly NumberFormatInfo NumberFormat = NumberFormatInfo.InvariantInfo;

        /// <summary>
        /// The attribute value of a code attribute.
        /// </summary>
        private static object ToCodeAttributeValue(AttributeType attribute)
        {
            return attribute.value;
        }

        /// <summary>
        /// The attribute name of a code attribute.
        /// </summary>
        private static string ToCodeAttributeName(AttributeType attribute)
        {
            return attribute.name;
        }

        /// <summary>Texts of the messages this import logs.</summary>
        private static class Messages
        {
            internal const string DataImportMessagesProcessingLandXmlPoint = "Processing the LandXML point {0} ({1}).";
        }

        /// <summary>Texts of the messages this import logs.</summary>
        private static class Resources
        {
            internal const string LOG_DEFAULT_CANNOT_REFERENCE_MEASUREMENT = "The measurement {0} cannot reference {1}.";
            internal const string LOG_DEFAULT_CANNOT_REFERENCE_TPS_SETUP = "The TPS setup {0} ({1}) cannot be referenced.";
        }
    }
}
