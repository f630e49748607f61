namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// The software version that names the versioned folders, and the application setting that
    /// forces the per-user folders.
    /// </summary>
    public static class CoreConstants
    {
        public const string SOFTWARE_VERSION = Product.Licensing.AppVersion;

        public const string FORCE_USER_MODE = "UserMode.Use";
    }
}
