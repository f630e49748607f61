/*
 * Parses a URN string by matching it against a small list of prefixes, then slicing the rest at
 * its colons into an object type, authority, optional version and code. The static constructor
 * fills the prefix list once. TryParse walks that list, and the first prefix whose remaining text
 * passes every check produces an immutable instance through the private constructor. Any exception
 * while parsing makes TryParse return false. GetFullCode joins the authority and code back
 * together with a colon.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A general OGC URN "string" parser.
    /// </summary>
    /// <remarks>Refer to https://portal.opengeospatial.org/files/?artifact_id=39970 for a litte background.</remarks>
    internal sealed class OgcUrnParser
    {
        /// <summary>
        /// Filled once by the static constructor; TryParse tries the entries in list order and
        /// stops at the first one that fully parses.
        /// </summary>
        private static readonly IList<string> Namespaces;

        private readonly string authority;
        private readonly string code;
        private readonly string objectType;
        private readonly string urn;
        private readonly Version version;

        private OgcUrnParser(string ogcUrn, string ogcObjectType, string ogcAuthority, Version ogcVersion, string code)
        {
            urn = ogcUrn;
            objectType = ogcObjectType;
            authority = ogcAuthority;
            version = ogcVersion;
            this.code = code;
        }

        public string Authority
        {
            get { return authority; }
        }

        public string Code
        {
            get { return code; }
        }

        public string ObjectType
        {
            get { return objectType; }
        }

        public string Urn
        {
            get { return urn; }
        }

        public Version Version
        {
            get { return version; }
        }

        static OgcUrnParser()
        {
            Namespaces = new List<string>
            {
                OgcUrnObjectTypes.GeographicCrsPrefix,
                OgcUrnObjectTypes.ProjectedCrsPrefix
            };
        }

        /// <summary>
        /// Takes an object so that callers can pass anything. A null or non-string argument throws
        /// inside the try block, so it simply returns false.
        /// </summary>
        public static bool TryParse(object urn, out OgcUrnParser ogcUrnParser)
        {
            ogcUrnParser = null;
            try
            {
                var normalizedDefinitionUrn = ((string)urn).Trim();

                foreach (var potentialNamespace in Namespaces)
                {
                    if (!normalizedDefinitionUrn.StartsWith(potentialNamespace, StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    var nsPos = potentialNamespace.Length;
                    var colonPos = normalizedDefinitionUrn.IndexOf(':', nsPos);

                    if (colonPos < 0)
                        continue;

                    // The object type is the text between the end of the prefix and the next
                    // colon; OgcUrnObjectTypes.IsValid must accept it, or the next prefix is
                    // tried.
                    var objectType = normalizedDefinitionUrn.Substring(nsPos, colonPos - nsPos).Trim();

                    if (!OgcUrnObjectTypes.IsValid(objectType))
                        continue;

                    var secondColonPos = normalizedDefinitionUrn.IndexOf(':', colonPos + 1);

                    if (secondColonPos < 0)
                        continue;

                    var thirdColonPos = normalizedDefinitionUrn.IndexOf(':', secondColonPos + 1);
                    var lastColonPos = normalizedDefinitionUrn.LastIndexOf(':');

                    string authority, code;
                    Version objectVersion;

                    // This branch runs when there are colons beyond the third one. For
                    // "T:A:1.0:X:Y" it gives authority A, version 1.0 and code "X,Y". Otherwise
                    // "T:A:1.0:X" gives code X, and "T:A:X" or "T:A::X" gives a null version.
                    if (thirdColonPos != lastColonPos && thirdColonPos != -1)
                    {
                        // A non-numeric version makes the Version constructor throw, which the
                        // catch turns into false.
                        objectVersion = thirdColonPos > secondColonPos + 1 ? new Version(normalizedDefinitionUrn.Substring(secondColonPos + 1, thirdColonPos - secondColonPos - 1)) : null;
                        authority = normalizedDefinitionUrn.Substring(colonPos + 1, secondColonPos - colonPos - 1);
                        code = normalizedDefinitionUrn.Substring(thirdColonPos + 1).Trim().Replace(':', ',');
                    }
                    else
                    {
                        objectVersion = lastColonPos > secondColonPos + 1 ? new Version(normalizedDefinitionUrn.Substring(secondColonPos + 1, lastColonPos - secondColonPos - 1)) : null;
                        authority = normalizedDefinitionUrn.Substring(colonPos + 1, secondColonPos - colonPos - 1).Trim();
                        code = normalizedDefinitionUrn.Substring(lastColonPos + 1).Trim();
                    }

                    // When the code contains IdText, the authority is replaced and the first three
                    // characters of the code are dropped; for OperationText, four are dropped.
                    if (code.Contains(ObjectModelExtensionMethods.IdText))
                    {
                        authority = ObjectModelExtensionMethods.IdText;
                        code = code.Substring(3);
                    }
                    else if (code.Contains(ObjectModelExtensionMethods.OperationText))
                    {
                        authority = ObjectModelExtensionMethods.OperationText;
                        code = code.Substring(4);
                    }

                    // Stores the caller's argument as given, not the trimmed text.
                    ogcUrnParser = new OgcUrnParser((string)urn, objectType, authority, objectVersion, code);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Reached when no prefix matched or every matching prefix failed a check.
            return false;
        }

        public string GetFullCode()
        {
            // For example, authority "A" and code "X,Y" give "A:X,Y".
            return Authority + ':' + Code;
        }
    }
}
