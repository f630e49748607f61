using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Workspace {
    /// <summary>Given out by the Workspace via the interface <see cref="IWorkspace.QueryForCatalog(string)"/>.</summary>
    public static class GlobalCatalogId {
        /// <summary>Catalog Id for <see cref="ICodeTableCatalogProxy"/>.</summary>
        /// <remarks>Remark: Keep the naming in the file rsbsdom/toolkit/environment/workspace/Workspace.cs up to date.</remarks>
        public const string CodeTables = "codes";

        /// <summary>Catalog id used by the <code>GlobalCatalogFactory</code>. The catalog is shared between all projects in this workspace.</summary>
        public const string CoordinateSystems = "coordinateSystems";

        /// <summary>Catalog Id for <see cref="IImageCatalogProxy"/>.</summary>
        public const string Images = "images";

        /// <summary>Catalog Id for <see cref="IAggregateCatalog"/>.</summary>
        public const string Predefined = "predefined";

        /// <summary>Catalog Id for <see cref="ISharedSettingsCatalogProxy"/>.</summary>
        public const string SharedSettings = "sharedSettings";

        /// <summary>
        /// The constant stays public so that existing references keep compiling, while the Obsolete
        /// attribute raises a warning at each use. Templates are reached through the Predefined id,
        /// so passing this value to QueryForCatalog is not a way to get them. Its string must not
        /// be reused for another catalog, or old callers would silently open that catalog instead.
        /// </summary>
        [Obsolete("This id is currently not used. The templates are accessed using the id 'predefined'")]
        public const string Templates = "templates";

        /// <summary>Catalog Id for <see cref="IUserSettingsCatalogProxy"/>.</summary>
        public const string UserSettings = "userSettings";
    }
}
