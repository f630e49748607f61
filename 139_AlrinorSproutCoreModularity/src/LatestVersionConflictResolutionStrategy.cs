using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// The latest version conflict resolution is a conflict resolution strategy, that
    /// resolves conflicting exports by taking the hightest version number.
    /// It solves the problem of the <see cref="CatalogExportProvider"/>, which always selects the last defined
    /// module, when using a <see cref="DirectoryCatalog"/>, which also contains duplicates.<seealso cref="IConflictResolutionStrategy"/>
    /// </summary>
    public sealed class LatestVersionConflictResolutionStrategy : IConflictResolutionStrategy
    {
        /// <summary>
        /// Resolves duplicated exports and selects the highest <see cref="ISproutExtensionMetadata.Version"/>.
        /// Uses in case of duplicated exports the highest version. Does not resolve different exports.
        /// </summary>
        /// <param name="exports">An <see cref="IEnumerable{T}"/> of <see cref="Export"/> 
        /// that contains the conflicting exports.</param>
        /// <param name="importDefinition">The <see cref="ImportDefinition"/>, which used in case of resolution error to throw an ambiguous exeption type.</param>
        public IEnumerable<Export> Resolve(IEnumerable<Export> exports, ImportDefinition importDefinition)
        {
            // Only exports flagged as sprout extensions take part in version selection; any other
            // exports are left out of the result once at least one sprout export exists.
            var sproutExports = exports.Where(e => e.Definition.IsSproutExport()).ToList();

            if (sproutExports.Count == 0)
            {
                // With no sprout exports the original sequence is handed back unchanged, so the
                // default resolution applies.
                return exports;
            }

            if (sproutExports.Count == 1)
            {
                return sproutExports;
            }

            // Each metadata view is built once here, so the maximum and the filter below read the
            // same view objects.
            var modules =
                sproutExports.Select(e => new { Export = e, Metadata = e.Definition.GetMetadataView<ISproutExtensionMetadata>() }).ToList();

            // Several exports can share the top version; all of them are kept, so versions 1, 3, 3
            // leave two exports.
            var latestVersion = modules.Max(m => m.Metadata.Version);
            return modules.Where(m => m.Metadata.Version == latestVersion).Select(m => m.Export).ToList();
        }
    }
}
