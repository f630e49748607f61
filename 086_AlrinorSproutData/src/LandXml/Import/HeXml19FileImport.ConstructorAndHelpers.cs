using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using HexagonLandXML = Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML;
using LandXML = Alrinor.Sprout.Data.LandXml.V12.LandXML;
using VersionInfo = Alrinor.Sprout.Dom.VersionInfo;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Helpers the HeXML 1.9 import pieces call and no piece holds.
    /// </summary>
    internal sealed partial class HeXml19FileImport
    {
        /// <summary>
        /// Reads the HeXML 1.9 extension of a LandXML 1.2 file; only the first Hexagon extension
        /// element is used, and the field stays null when the file carries none.
        /// </summary>
        public HeXml19FileImport(LandXML rawLandXml, Stream stream, string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            this.FilePath = inputFile;
            this.DataSource.Version = new VersionInfo { Major = 1, Minor = 9 };
            this.rawHexagonLandXml = ReadHexagonLandXml(this.RawLandXml);
        }

        /// <summary>
        /// The HeXML root among the LandXML root's extension elements, deserialized; null when the
        /// file has none.
        /// </summary>
        private static HexagonLandXML ReadHexagonLandXml(LandXML landXml)
        {
            var items = landXml?.Items ?? new object[0];
            var element = items.OfType<System.Xml.XmlElement>().FirstOrDefault(e => e.LocalName == nameof(HexagonLandXML));
            if (element == null)
            {
                return items.OfType<HexagonLandXML>().FirstOrDefault();
            }

            using (var reader = new System.Xml.XmlNodeReader(element))
            {
                // The root is read in whatever namespace the file gives it; its content keeps the
                // namespaces of the HeXML 1.9 types.
                var root = new System.Xml.Serialization.XmlRootAttribute(element.LocalName) { Namespace = element.NamespaceURI };
                return (HexagonLandXML)new System.Xml.Serialization.XmlSerializer(typeof(HexagonLandXML), root).Deserialize(reader);
            }
        }

        /// <summary>
        /// Converts a file length in the given unit into the internal unit.
        /// </summary>
        private static double ConvertLinear(double value, LinearUnit unit) => value.ToDistance(unit);

        /// <summary>
        /// Converts a file length in the given unit into the internal unit.
        /// </summary>
        private static double ToDistance(double value, LinearUnit unit) => value.ToDistance(unit);

        private static class Utils
        {
            internal static bool IsNotNullOrEmpty(string value) => !string.IsNullOrEmpty(value);
        }

        private static class NumbericHelper
        {
            internal static bool AlmostEqual(double value, double other) => value.AlmostEqual(other);
        }

        /// <summary>
        /// True when the code attribute carries its attribute type.
        /// </summary>
        private static bool IsAttributeType(object hexagonCodeAttribute) => ((CodeAttributesType)hexagonCodeAttribute).attributeTypeSpecified;

        /// <summary>
        /// True when the code attribute carries a rule.
        /// </summary>
        private static bool IsAttributeRule(object hexagonCodeAttribute) => !string.IsNullOrEmpty(((CodeAttributesType)hexagonCodeAttribute).attributeRule);

        /// <summary>
        /// True when the code attribute carries its value region.
        /// </summary>
        private static bool IsValueRange(object hexagonCodeAttribute) => ((CodeAttributesType)hexagonCodeAttribute).valueRegionSpecified;
    }
}
