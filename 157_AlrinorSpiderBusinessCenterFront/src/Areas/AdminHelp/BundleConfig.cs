namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.AdminHelp
{
    static class BundleConfig
    {
        /// <summary>
        /// The help area's pages are not part of this source, so it brings no bundles of its own.
        /// </summary>
        internal static void RegisterBundles(Alrinor.Spider.BusinessCenter.Frontend.Optimization.BundleCollection bundles)
        {
        }
    }
}
