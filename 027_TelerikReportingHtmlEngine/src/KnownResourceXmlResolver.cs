/*
 * Serves external DTD and entity files to an XML reader from manifest resources. AddResource pairs
 * a resource name with the URI it answers to and with a type whose assembly holds the resource.
 * ResolveUri maps a requested file name to that URI, and GetEntity opens the resource stream for
 * it. Resources must be added before the reader starts resolving.
 */
namespace Telerik.Reporting.HtmlEngine
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Resolves the DTD and entity files the XHTML reader asks for to resources embedded beside a
    /// type, by their file name, so no file or network access takes place.
    /// </summary>
    internal class KnownResourceXmlResolver : XmlUrlResolver
    {
        /// <summary>
        /// Keyed by resource name, ignoring case, so "A.dtd" and "a.dtd" find the same entry; a
        /// second AddResource with the same name replaces the first one.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<Uri, Type>> resources = new Dictionary<string, KeyValuePair<Uri, Type>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<Uri, string> names = new Dictionary<Uri, string>();

        public void AddResource(Uri uri, Type type, string name)
        {
            this.resources[name] = new KeyValuePair<Uri, Type>(uri, type);
            this.names[uri] = name;
        }

        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            string fileName = relativeUri;
            // Only the part after the last '/' or ':' is looked up, so "dtd/x.ent" gives "x.ent".
            // When neither sign occurs, both indexes are -1 and the whole string is used.
            int slash = Math.Max(fileName.LastIndexOf('/'), fileName.LastIndexOf(':'));
            if (slash >= 0)
            {
                fileName = fileName.Substring(slash + 1);
            }

            KeyValuePair<Uri, Type> resource;
            if (this.resources.TryGetValue(fileName, out resource))
            {
                return resource.Key;
            }

            return base.ResolveUri(baseUri, relativeUri);
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            string name;
            if (this.names.TryGetValue(absoluteUri, out name))
            {
                Type type = this.resources[name].Value;
                // The name is scoped by the namespace of type, so the resource must sit in that
                // namespace. A null stream means no such resource exists in that assembly.
                Stream stream = type.Assembly.GetManifestResourceStream(type, name);
                if (stream == null)
                {
                    throw new XmlException("Missing resource " + name);
                }

                return stream;
            }

            throw new XmlException("Unknown external resource " + absoluteUri);
        }
    }
}
