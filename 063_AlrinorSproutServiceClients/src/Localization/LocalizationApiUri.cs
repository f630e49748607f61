namespace Alrinor.Sprout.Service.Clients.Localization
{
    /// <summary>
    /// The localization service's routes, relative to its base address; {0} is the version, bundle
    /// or item id.
    /// </summary>
    internal static class LocalizationApiUri
    {
        public const string AccessTokenUri = "token";

        public const string VersionSupportedRoute = "api/versions/{0}/supported";

        public const string RootBundlesRoute = "api/bundles";

        public const string ChildBundlesRoute = "api/bundles/{0}/children";

        public const string BundleRoute = "api/bundles/{0}";

        public const string AddItemRoute = "api/bundles/{0}/items";

        public const string ItemRoute = "api/items/{0}";

        public const string UploadItemFileRoute = "api/items/{0}/file";
    }
}
