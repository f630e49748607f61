/*
 * Works out which LandXML dialect a stream or file holds by reading XML elements forward and
 * checking the version and xsi:schemaLocation attributes of the LandXML root. For version 1.2 it
 * goes on to look for Inframodel in the root namespace, or for Hexagon XML in the createdBy
 * attribute of an Alignment element. Hexagon results go into the static IsHexagonXml and
 * HexagonXmlVersion, so read them only after GetVersion returns. SelectLandXmlRootType then turns
 * the detected version into a root type to deserialize, plus an optional pair of names for the
 * caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        #region Static Methods

        /// <summary>
        /// Checks the version of the landXMl file.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static LandXmlVersion GetVersion(Stream stream)
        {
            // The null check runs before the stream is touched, so a null argument leaves no side
            // effects.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // This default is returned when reading ends with no early return, for example when
            // the root has no version attribute.
            var version = LandXmlVersion.Unknown;
            // Empty defaults mean the Inframodel test is skipped unless a LandXML root supplied a
            // namespace.
            var landXmlNamespace = string.Empty;
            var schemaLocation = string.Empty;

            // fetch start position
            var startPosition = stream.Position;

            // The finally block restores the caller's position on every exit path, including early
            // returns and reader exceptions.
            try
            {
                // set stream to start position
                stream.Seek(0, SeekOrigin.Begin);

                // initialize xml reader
                var xmlReader = new XmlTextReader(stream) { XmlResolver = null };

                // The reader only moves forward, and the loop runs until an early return or the
                // end of the document. A 2.0 file or a root without a version attribute is
                // therefore read to its end.
                while (xmlReader.Read())
                {
                    // Only element nodes get past this check. For other node types, IsStartElement
                    // is tried as well, which can move the reader on to the next content node.
                    if (xmlReader.NodeType != XmlNodeType.Element && !xmlReader.IsStartElement())
                    {
                        continue;
                    }

                    #region Test Version

                    // The qualified Name is compared, so a prefixed root such as lx:LandXML does
                    // not match.
                    if (xmlReader.Name.Equals("LandXML", StringComparison.OrdinalIgnoreCase))
                    {
                        // The namespace is saved before MoveToAttribute runs, because after that
                        // the reader's NamespaceURI belongs to the current attribute, not to the
                        // element.
                        landXmlNamespace = xmlReader.NamespaceURI;

                        // For version 1.2, the loop keeps scanning after the version attribute, so
                        // an xsi:schemaLocation that comes later is still captured.
                        for (var readCount = 0; readCount < xmlReader.AttributeCount; readCount++)
                        {
                            xmlReader.MoveToAttribute(readCount);

                            // Only the literal prefix xsi is recognised; a schema-instance
                            // attribute under any other prefix is ignored.
                            if (string.Equals(xmlReader.Name, "xsi:schemaLocation", StringComparison.OrdinalIgnoreCase))
                            {
                                schemaLocation = xmlReader.Value;
                            }
                            else if (string.Equals(xmlReader.Name, "version", StringComparison.OrdinalIgnoreCase))
                            {
                                var versionText = xmlReader.Value;

                                // Version strings are compared exactly, so values like " 1.2" or
                                // "1.20" fall through to the Unknown return below.
                                if (versionText == "1.0")
                                {
                                    IsHexagonXml = false;
                                    return LandXmlVersion.V10;
                                }

                                if (versionText == "1.1")
                                {
                                    IsHexagonXml = false;
                                    return LandXmlVersion.V11;
                                }

                                if (versionText == "1.2")
                                {
                                    IsHexagonXml = false;
                                    // Version 1.2 is not returned yet, because the Inframodel and
                                    // Hexagon checks below can refine it.
                                    version = LandXmlVersion.V12;
                                }
                                else if (versionText == "2.0")
                                {
                                    IsHexagonXml = false;
                                    // Version 2.0 is only stored; the check below skips every
                                    // dialect test, and the method returns V20 after reading to
                                    // the end.
                                    version = LandXmlVersion.V20;
                                }
                                else
                                {
                                    IsHexagonXml = false;
                                    return LandXmlVersion.Unknown;
                                }
                            }
                        }
                    }

                    #endregion

                    // Only 1.2 files go on to the dialect tests. The element that set the version
                    // falls through here, so the Inframodel test runs on the root element itself.
                    if (version != LandXmlVersion.V12)
                    {
                        continue;
                    }

                    #region Test Inframodel

                    // A 1.2 root in this namespace always returns from this block, so the Hexagon
                    // test never runs for Inframodel files.
                    if (!string.IsNullOrEmpty(landXmlNamespace) && landXmlNamespace.StartsWith("http://www.inframodel.example/inframodel", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Markers are checked in order and the first match wins. For example, a
                        // location ending in Inframodel401.xsd fails the 300, "Inframodel 3.0",
                        // 301 and 400 tests, then returns Inframodel401.
                        if (schemaLocation.Contains("Inframodel300", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return LandXmlVersion.Inframodel300;
                        }

                        if (schemaLocation.StartsWith("Inframodel 3.0", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return LandXmlVersion.Inframodel300;
                        }

                        if (schemaLocation.Contains("Inframodel301", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return LandXmlVersion.Inframodel301;
                        }

                        if (schemaLocation.Contains("Inframodel400", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return LandXmlVersion.Inframodel400;
                        }

                        if (schemaLocation.Contains("Inframodel401", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return LandXmlVersion.Inframodel401;
                        }

                        // The 4.0.2 marker must include the _Adaptor suffix; a plain Inframodel402
                        // reaches the default below.
                        if (schemaLocation.Contains("Inframodel402_Adaptor", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return LandXmlVersion.Inframodel402;
                        }

                        // When the namespace matches but no marker does, including an empty
                        // schemaLocation, the result is Inframodel300.
                        return LandXmlVersion.Inframodel300;
                    }

                    #endregion

                    #region Test Hexagon Xml

                    // After the root, each later element of a 1.2 file reaches this point. The
                    // first Alignment with a non-empty createdBy decides the result.
                    if ((xmlReader.NodeType == XmlNodeType.Element || xmlReader.IsStartElement())
                        && string.Equals(xmlReader.Name, "Alignment", StringComparison.OrdinalIgnoreCase))
                    {
                        for (var attributeIndex = 0; attributeIndex < xmlReader.AttributeCount; attributeIndex++)
                        {
                            xmlReader.MoveToAttribute(attributeIndex);

                            if (!string.Equals(xmlReader.Name, "createdBy", StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }

                            var creator = xmlReader.Value;

                            if (string.IsNullOrEmpty(creator))
                            {
                                // An empty createdBy is skipped, so a later Alignment can still
                                // decide.
                                continue;
                            }

                            // test for Hexagon Xml
                            if (creator.StartsWith("ShapesXml"))
                            {
                                // Branches are tested top to bottom and the first match wins. Most
                                // test for a prefix, but the 17 and 18 markers are found anywhere
                                // in the value.
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V11;
                            }
                            else if (creator.StartsWith("InfraShapesXml"))
                            {
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V12;
                            }
                            else if (creator.StartsWith("HexagonXml13"))
                            {
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V13;
                            }
                            else if (creator.StartsWith("HexagonXml15"))
                            {
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V15;
                            }
                            else if (creator.StartsWith("HexagonXml16"))
                            {
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V16;
                            }
                            else if (creator.Contains("HexagonXml17"))
                            {
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V17;
                            }
                            else if (creator.Contains("http://schema.vendor.example/lac/LandXML/2_PointAttribExt"))
                            {
                                // test for new Hexagon Xml (version 18.0 +)
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V18;
                            }
                            else if (creator.StartsWith("HexagonXml19"))
                            {
                                IsHexagonXml = true;
                                HexagonXmlVersion = HeXmlVersion.V19;
                            }
                            else
                            {
                                // An unrecognised creator still decides the result: both Hexagon
                                // fields are cleared and the method returns V12.
                                IsHexagonXml = false;
                                HexagonXmlVersion = HeXmlVersion.Unknown;
                            }

                            // This return happens after the first qualifying createdBy, whichever
                            // branch matched, so later Alignment elements are not examined.
                            return LandXmlVersion.V12;
                        }
                    }

                    #endregion
                }
            }
            finally
            {
                // Restoring startPosition lets the caller keep reading from where it was before
                // detection.
                stream.Seek(startPosition, SeekOrigin.Begin);
            }

            return version;
        }

        public static bool IsLandXml(object value)
        {
            // Only the 1.0, 1.1 and 1.2 LandXML root objects give true; null and any other type
            // give false.
            return value is V10.LandXML || value is V11.LandXML || value is V12.LandXML;
        }

        /// <summary>
        /// Checks the version of the landXMl file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static LandXmlVersion GetVersion(string fileName)
        {
            LandXmlVersion version;

            // The null check comes before File.OpenRead; any error from opening the file
            // propagates to the caller.
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // The file stream is disposed right after detection, so the position restore in the
            // stream overload has no lasting effect here.
            using (// open landXml File
                var fileStream = File.OpenRead(fileName))
            {
                version = GetVersion(fileStream);
            }

            return version;
        }

        /// <summary>
        /// Both out values start as null, and for plain 1.0, 1.1 and 1.2 they stay null.
        /// </summary>
        public static Type SelectLandXmlRootType(LandXmlVersion version, out string sourceNamespace, out string targetNamespace)
        {
            sourceNamespace = null;
            targetNamespace = null;

            switch (version)
            {
                case LandXmlVersion.V10:
                    return LandXml10Type;
                case LandXmlVersion.V11:
                    return LandXml11Type;
                case LandXmlVersion.V12:
                    return LandXml12Type;
                case LandXmlVersion.V20:
                    // Version 2.0 is deserialized with the 1.2 root type, and the out pair names
                    // the extension source and the fully qualified V20 root type.
                    sourceNamespace = "LandXml20Extension";
                    targetNamespace = "Alrinor.Sprout.Data.LandXml.V20.LandXML";
                    return LandXml12Type;
                case LandXmlVersion.Inframodel300:
                    // All five Inframodel versions share this source and target pair; only the
                    // returned root type differs.
                    sourceNamespace = "LandXmlIframodel300Extension";
                    targetNamespace = "Alrinor.Sprout.Data.LandXml.V12.LandXML";
                    return typeof(Alrinor.Sprout.Data.InframodelXml.V300.LandXML);
                case LandXmlVersion.Inframodel301:
                    sourceNamespace = "LandXmlIframodel300Extension";
                    targetNamespace = "Alrinor.Sprout.Data.LandXml.V12.LandXML";
                    return typeof(Alrinor.Sprout.Data.InframodelXml.V301.LandXML);
                case LandXmlVersion.Inframodel400:
                    sourceNamespace = "LandXmlIframodel300Extension";
                    targetNamespace = "Alrinor.Sprout.Data.LandXml.V12.LandXML";
                    return typeof(Alrinor.Sprout.Data.InframodelXml.V400.LandXML);
                case LandXmlVersion.Inframodel401:
                    sourceNamespace = "LandXmlIframodel300Extension";
                    targetNamespace = "Alrinor.Sprout.Data.LandXml.V12.LandXML";
                    return typeof(Alrinor.Sprout.Data.InframodelXml.V401.LandXML);
                case LandXmlVersion.Inframodel402:
                    sourceNamespace = "LandXmlIframodel300Extension";
                    targetNamespace = "Alrinor.Sprout.Data.LandXml.V12.LandXML";
                    return typeof(Alrinor.Sprout.Data.InframodelXml.V402.LandXML);
                default:
                    // Unknown and any other value give a null type with both outs null, so callers
                    // must check for null before deserializing.
                    return null;
            }
        }
        /// <summary>
        /// Checks if we can take the infrastructure as breaklines because they are never exported without telstates which are interpreted as IsBreakline = True by Sprout.
        /// </summary>
        /// <param name="applicationName"></param>
        /// <param name="creatorName"></param>
        /// <param name="companyName"></param>
        /// <returns>Returns true if the infrastructure can be read as breaklines without lossing break line / infrastructure information in subsequent steps.</returns>
        protected static bool CanContainInfrastructureAsBreaklines(string applicationName, string creatorName, string companyName)
        {
            // Each entry of BreaklinesAsInfrastructureExporters is checked as a case-sensitive
            // substring of the application name, then the creator name, then the company name; the
            // first hit returns true. For example, an application name that contains any entry
            // returns true without looking at the other two names.
            if (!string.IsNullOrEmpty(applicationName) && BreaklinesAsInfrastructureExporters.Any(applicationName.Contains))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(creatorName) && BreaklinesAsInfrastructureExporters.Any(creatorName.Contains))
            {
                return true;
            }
            // A null or empty name is never searched. When all three are empty or none contains an
            // entry, the result is false.
            if (string.IsNullOrEmpty(companyName))
            {
                return false;
            }

            return BreaklinesAsInfrastructureExporters.Any(companyName.Contains);
        }
        #endregion
    }
}
