namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Branded resources by branding id, looked up across the branding providers in priority order.
    /// </summary>
    public static class BrandingResource
    {
        public static bool HasResource(string brandingId)
        {
            object resource;
            return brandingId != null && BrandingManager.TryGetProviderResource(brandingId, out resource);
        }

        /// <summary>The resource of the first provider that has one, or null.</summary>
        public static object GetValue(string brandingId)
        {
            object resource;
            return brandingId != null && BrandingManager.TryGetProviderResource(brandingId, out resource) ? resource : null;
        }
    }
}
