namespace Alrinor.Sprout.Windows.Components.Tools.BimManager
{
    /// <summary>
    /// Container class for the object tree template keys
    /// </summary>
    class BimManagerTemplateKeys
    {
        /// <summary>
        /// The data template key for the object tree - "structure" tab
        /// </summary>
        public const string StructureDataTemplate = "StructureDataTemplate";

        /// <summary>
        /// The data template key for the object tree - "types" tab
        /// </summary>
        public const string TypesDataTemplate = "TypesDataTemplate";

        /// <summary>
        /// The data template key for the object tree - "zone" tab
        /// </summary>
        public const string ZoneDataTemplate = "ZoneDataTemplate";
    }
}
