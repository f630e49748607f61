/*
 * Extracts icon images embedded in this assembly into a caller-chosen directory and returns their
 * full or relative paths, and reads embedded text resources. Both kinds share one static cache
 * keyed by manifest resource name. For icons it holds the extracted file path; for text it holds
 * the full content. GetRelativeIconPath first runs GetIconPath, then expresses the result as a URI
 * relative to the target directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.Kml.Assets
{
    /// <summary>
    /// Provides access to assets.
    /// </summary>
    internal abstract class AssetsProvider
    {
        /// <summary>
        /// Static and shared by every call in the process: one key holds either an extracted icon's
        /// file path or a text resource's content.
        /// </summary>
        private static readonly IDictionary<string, string> EmbeddedResources = new Dictionary<string, string>();

        /// <summary>
        /// Gets the absolute icon path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="imageFileName">Name of the icon file.</param>
        internal static string GetIconPath(string path, string imageFileName)
        {
            var pathname = Path.Combine(path, imageFileName);

            var rs = "Alrinor.Sprout.Data.Kml.Icons." + imageFileName;
            if (EmbeddedResources.TryGetValue(rs, out var resource))
            {
                // A cached entry is reused only when it names this same target file and that file
                // still exists; otherwise the icon is extracted again.
                if (string.Equals(resource, pathname) && File.Exists(resource))
                {
                    return resource;
                }
            }

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(rs))
            {
                if (stream == null)
                {
                    // An unknown icon name yields an empty string and nothing is cached.
                    return string.Empty;
                }

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // An existing file is returned as is, without overwriting it and without caching
                // its path.
                if (File.Exists(pathname))
                {
                    return pathname;
                }

                using (var file = new FileStream(pathname, FileMode.Create))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.CopyTo(file);
                }

                // AddOrUpdate is used because the key may already be cached with a different
                // target directory.
                EmbeddedResources.AddOrUpdate(rs, pathname);
                return pathname;
            }
        }

        /// <summary>
        /// Gets the icon relative path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="imageFileName">Name of the icon file.</param>
        internal static string GetRelativeIconPath(string path, string imageFileName)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(imageFileName))
            {
                return string.Empty;
            }

            var fullPath = GetIconPath(path, imageFileName);
            // The base URI keeps a trailing slash: with path "C:/out/" the result for
            // "C:/out/a.png" is "a.png", but with "C:/out" it is "out/a.png".
            return string.IsNullOrEmpty(fullPath)
                      ? string.Empty
                      : new Uri(path).MakeRelativeUri(new Uri(fullPath)).ToString();
        }

        /// <summary>
        /// Gets the full text string of the specified embedded resource path.
        /// </summary>
        /// <param name="embeddedResourcePath">The path to the embedded resource.</param>
        /// <returns>A string containing the resource text.</returns>
        internal static string GetString(string embeddedResourcePath)
        {
            if (EmbeddedResources.TryGetValue(embeddedResourcePath, out var resource))
            {
                return resource;
            }

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResourcePath))
            {
                if (stream == null)
                {
                    // A missing resource returns an empty string and is not cached, so the next
                    // call looks it up again.
                    return string.Empty;
                }

                using (var reader = new StreamReader(stream))
                {
                    resource = reader.ReadToEnd();
                    EmbeddedResources.Add(embeddedResourcePath, resource);
                }
            }

            return resource;
        }
    }
}
