namespace Alrinor.Sprout.Configuration
{
    using System.Configuration;
    using System.Linq;

    /// <summary>
    /// Where in a store the settings of a settings context live.
    /// </summary>
    public static class SettingsContextExtensions
    {
        public const string ManufacturerKey = "Manufacturer";
        public const string ProductKey = "ProductName";
        public const string GroupKey = "GroupName";

        /// <summary>
        /// The storage path of the context: the settings root, then manufacturer, product and
        /// group as far as the context names them; each is cleaned of <paramref name="separator"/>
        /// and of path separators.
        /// </summary>
        public static string BuildConstrainedStorageId(this SettingsContext context, string separator)
        {
            var parts = new[] { ManufacturerKey, ProductKey, GroupKey }
                .Select(key => context[key] as string)
                .Where(value => !string.IsNullOrEmpty(value))
                .Select(value => value.Replace(separator, string.Empty).Replace("\\", separator).Replace("/", separator));

            return string.Join("\\", new[] { Constants.SettingsRoot }.Concat(parts));
        }
    }
}
