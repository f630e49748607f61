/*
 * Represents one file of a bundle by its "~/" virtual path together with its own item transforms.
 * ApplyTransforms maps the path under the context's web root, reads the file, and passes the text
 * through each item transform in turn. Bundler calls it for every file and concatenates the
 * results. A missing file is logged and contributes empty text, so the rest of the bundle is still
 * built.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
    public class BundleFile
    {
        private readonly List<IItemTransform> _transforms = new List<IItemTransform>();

        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private static readonly string VirtualPathPrefix = "~/";


        public BundleFile(string virtualFilePath, IList<IItemTransform> transforms)
        {
            if (string.IsNullOrEmpty(virtualFilePath))
            {
                // An empty path is also reported as ArgumentNullException.
                throw new ArgumentNullException(nameof(virtualFilePath));
            }
            if (!virtualFilePath.StartsWith("~/", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(nameof(virtualFilePath));
            }

            VirtualFilePath = virtualFilePath;
            // A null list leaves the file with no transforms.
            if (transforms != null)
            {
                _transforms.AddRange(transforms);
            }
        }

        public BundleFile(string virtualFilePath)
            : this(virtualFilePath, null)
        {

        }

        public string VirtualFilePath { get; internal set; }

        public IList<IItemTransform> Transforms => _transforms;

        public string ApplyTransforms(BundleContext context)
        {
            var localPath = ToLocalPath(context.WebRootPath, VirtualFilePath);
            if (!File.Exists(localPath))
            {
                Log.Warn($"File '{localPath}' was missing when creating bundle '{context.VirtualBundlePath}'");
                // Returning empty text keeps one absent file from failing the whole bundle.
                return string.Empty;
            }

            var content = File.ReadAllText(localPath);
            if (Transforms == null || Transforms.Count <= 0)
            {
                return content;
            }

            // Each transform receives the previous transform's output, starting from the raw file
            // text.
            return Transforms
                .Aggregate(content, (current, transform) => transform.Process(context, VirtualFilePath, current));
        }

        public static string ToLocalPath(string basePath, string virtualPath)
        {
            // With basePath "/srv/wwwroot", "~/js/a.js" becomes "/srv/wwwroot/js/a.js", and
            // "js/a.js" becomes "/srv/wwwroot/js/a.js".
            return virtualPath.StartsWith(VirtualPathPrefix)
                ? basePath + virtualPath.Substring(1)
                : basePath + "/" + virtualPath;
        }
    }
}
