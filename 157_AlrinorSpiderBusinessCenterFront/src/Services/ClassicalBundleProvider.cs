/*
 * Holds every bundle definition in one BundleCollection, filled once when the provider is built.
 * The constructor runs the application's own bundle registration and then the one for each of four
 * areas, so all names resolve through a single lookup. Callers get either a whole bundle or just
 * its file list, and AddBundle lets more bundles be added later.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    using System.Collections;
    using System.Collections.Generic;

    using Alrinor.Spider.BusinessCenter.Frontend.Optimization;

    public class ClassicalBundleProvider : IBundleProvider
    {
        #region Fields

        private readonly BundleCollection _bundleCollection;

        #endregion

        #region Constructors

        public ClassicalBundleProvider()
        {
            _bundleCollection = new BundleCollection();

            BundleConfig.RegisterBundles(_bundleCollection);
            Areas.Admin.BundleConfig.RegisterBundles(_bundleCollection);
            Areas.AdminHelp.BundleConfig.RegisterBundles(_bundleCollection);
            Areas.Mobile.BundleConfig.RegisterBundles(_bundleCollection);
            Areas.User.BundleConfig.RegisterBundles(_bundleCollection);
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// An unknown path returns an empty array instead of null, so callers can loop over the
        /// result without a check.
        /// </summary>
        public IList<BundleFile> GetBundleFiles(string virtualBundlePath)
        {
            Bundle bundle = _bundleCollection.GetBundle(virtualBundlePath);
            return bundle != null ? bundle.BundleFiles : Array.Empty<BundleFile>();
        }

        /// <summary>
        /// Unlike GetBundleFiles, this returns whatever the collection gives for an unknown path,
        /// with no fallback.
        /// </summary>
        public Bundle GetBundle(string virtualBundlePath)
        {
            return _bundleCollection.GetBundle(virtualBundlePath);
        }

        /// <summary>
        /// Returns the provider itself so several additions can be chained.
        /// </summary>
        public IBundleProvider AddBundle(Bundle bundle)
        {
            _bundleCollection.Add(bundle);
            return this;
        }

        #endregion
    }
}
