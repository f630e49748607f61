namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ComponentModel.Composition.ReflectionModel;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Helper class for debugging Sprout.
    /// </summary>
    internal abstract partial class DebugHelper
    {
        #region Methods

        /// <summary>
        /// Gets a debug string of the composition catalog.
        /// </summary>
        /// <param name="catalog">The aggregate catalog containing all extensions and modules of the application.</param>
        /// <returns>The debug string.</returns>
        public static string DumpCatalog(object catalog)
        {
            // The catalog is cast twice and Parts is enumerated twice, once to count and once to
            // list. A catalog that is not a ComposablePartCatalog throws InvalidCastException. A
            // part not built by the reflection model has no lazy part type and throws.
            return string.Format(CultureInfo.InvariantCulture, 
                "Composition catalog ({0} parts):\n{1}", 
                ((ComposablePartCatalog)catalog).Parts.Count(),
                Diagnostics.ToString(((ComposablePartCatalog)catalog).Parts.Select(p => ReflectionModelServices.GetPartType(p).Value.FullName)));
        }

        /// <summary>
        /// Gets extension information from a SPROUT composition catalog.
        /// </summary>
        /// <param name="catalog">The SPROUT composition catalog.</param>
        /// <returns>A collection of information about all SPROUT extensions.</returns>
        public static IEnumerable<DebugExtensionInfo> GetExtensions(object catalog)
        {
            // Lazy query: the cast and the type lookups run only when the result is enumerated. A
            // part counts as an extension only if its type implements ISproutExtension, directly
            // or through an inherited interface. Its metadata is read from the first export
            // definition alone, so a part with no exports throws, and other exports' metadata is
            // ignored.
            return (from part in ((ComposablePartCatalog)catalog).Parts
                    select new { p = part, t = ReflectionModelServices.GetPartType(part).Value })
                            .Where(p => p.t.GetInterfaces().Contains(typeof(ISproutExtension)))
                            .Select(p => new DebugExtensionInfo(p.p.ExportDefinitions.First().GetMetadataView<ISproutExtensionMetadata>(), p.t));
        }

        /// <summary>
        /// Gets module information from a SPROUT composition catalog.
        /// </summary>
        /// <param name="catalog">The SPROUT composition catalog.</param>
        /// <returns>A collection of information about all SPROUT modules.</returns>
        public static IEnumerable<DebugModuleInfo> GetModules(object catalog)
        {
            // Same shape as GetExtensions but matches ISproutModule and reads
            // ISproutModuleMetadata from the first export definition. It shares the same rules:
            // lazy evaluation, an exception when a part has no exports, and only the first
            // export's metadata is used.
            return (from part in ((ComposablePartCatalog)catalog).Parts
                    select new { p = part, t = ReflectionModelServices.GetPartType(part).Value })
                            .Where(p => p.t.GetInterfaces().Contains(typeof(ISproutModule)))
                            .Select(p => new DebugModuleInfo(p.p.ExportDefinitions.First().GetMetadataView<ISproutModuleMetadata>(), p.t));
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Information about an extension for debugging purposes.
        /// </summary>
        public sealed partial class DebugExtensionInfo
        {
            #region Properties

            /// <summary>
            /// <see cref="ISproutExtensionMetadata"/> of the extension.
            /// </summary>
            public ISproutExtensionMetadata Metadata { get; private set; }

            /// <summary>
            /// <see cref="Type"/> of the extension.
            /// </summary>
            public Type Type { get; private set; }

            #endregion
        }

        /// <summary>
        /// Information about a module for debugging purposes.
        /// </summary>
        public sealed class DebugModuleInfo
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="DebugModuleInfo"/> class.
            /// </summary>
            /// <param name="metadata">SPROUT module metadata as provided by the composition.</param>
            /// <param name="type">Type declared in the SPROUT module.</param>
            public DebugModuleInfo(ISproutModuleMetadata metadata, Type type)
            {
                // Both values are stored as given, with no null check.
                this.Metadata = metadata;
                this.Type = type;
            }

            #endregion

            #region Properties

            /// <summary>
            /// <see cref="ISproutModuleMetadata"/> of the module.
            /// </summary>
            public ISproutModuleMetadata Metadata { get; private set; }

            /// <summary>
            /// <see cref="Type"/> of the module.
            /// </summary>
            public Type Type { get; private set; }

            #endregion
        }
        #endregion
    }
}
