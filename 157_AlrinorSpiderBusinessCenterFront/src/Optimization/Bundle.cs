/*
 * Defines a named bundle of files under a "~/" virtual path and an ordered list of transforms that
 * turn those files into one response. Include calls add files and return the bundle so calls can
 * be chained. GenerateBundleResponse wraps the file list in a new response and runs each transform
 * on it in order. The first transform is always Bundler, which concatenates file contents, so
 * transforms added by subclasses work on the joined text.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
    public class Bundle
    {
        public string VirtualBundlePath { get; set; }

        public List<BundleFile> BundleFiles { get; }

        protected IList<IBundleTransform> Transforms { get; }

        public Bundle(string virtualBundlePath)
        {
            VirtualBundlePath = virtualBundlePath;
            BundleFiles = new List<BundleFile>();

            // The path is assigned before this check, and a null path fails at StartsWith.
            if (!virtualBundlePath.StartsWith("~/", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("virtualBundlePath");
            }

            // Bundler must be first so that later minifiers find response.Content already filled.
            Transforms = new List<IBundleTransform> { new Bundler() };
        }

        public virtual Bundle Include(params string[] virtualBundleFilePaths)
        {
            foreach (var path in virtualBundleFilePaths)
            {
                BundleFiles.Add(new BundleFile(path));
            }
            return this;
        }

        public virtual Bundle Include(string virtualBundleFilePath, params IItemTransform[] itemTransforms)
        {
            BundleFiles.Add(new BundleFile(virtualBundleFilePath, itemTransforms));
            return this;
        }

        /// <summary>
        /// Each file copies the transforms into its own list, but all files share the same
        /// transform instances.
        /// </summary>
        public virtual Bundle Include(string[] virtualBundleFilePaths, IItemTransform[] itemTransforms)
        {
            foreach (var path in virtualBundleFilePaths)
            {
                BundleFiles.Add(new BundleFile(path, itemTransforms));
            }
            return this;
        }

        public virtual BundleResponse GenerateBundleResponse(BundleContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var bundleResponse = ApplyTransforms(context, BundleFiles);

            return bundleResponse;
        }

        private BundleResponse ApplyTransforms(BundleContext context, IEnumerable<BundleFile> bundleFiles)
        {
            // The response refers to the live BundleFiles list, not a copy of it.
            var bundleResponse = new BundleResponse(bundleFiles);

            foreach (var bundleTransform in Transforms)
            {
                bundleTransform.Process(context, bundleResponse);
            }

            return bundleResponse;
        }
    }
}
