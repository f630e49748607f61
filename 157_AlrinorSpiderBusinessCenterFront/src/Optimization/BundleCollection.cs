/*
 * Maps virtual bundle paths to bundles, so a bundle can be looked up by the path a request names.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
    public class BundleCollection
    {
        private readonly Dictionary<string, Bundle> _bundles;

        public IEnumerable<Bundle> Bundles => _bundles.Values;

        public BundleCollection()
        {
            // Lookups ignore case, so "~/Bundles/App" and "~/bundles/app" find the same bundle.
            _bundles = new Dictionary<string, Bundle>(StringComparer.InvariantCultureIgnoreCase);
        }

        public Bundle GetBundle(string virtualBundlePath)
        {
            if (_bundles.TryGetValue(virtualBundlePath, out var bundle))
            {
                return bundle;
            }
            return null;
        }

        public BundleCollection Add(Bundle bundle)
        {
            // Adding a bundle whose path is already present replaces the earlier bundle without an
            // error.
            _bundles[bundle.VirtualBundlePath] = bundle;
            return this;
        }
    }
}
