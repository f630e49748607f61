namespace Alrinor.Sprout.Dom
{
    public sealed partial class GenericSettings
    {
        /// <summary>
        /// The key of the generic settings record that holds the import/export option settings
        /// (binary blobs by setting key; 135's TemplateModel reads the same record).
        /// </summary>
        public const string GenericSettingsKey = "ImportExportSettings";
    }
}
