/*
 * Catch-all layer that imports every module export not tagged PartDiscovery or Core, so modules
 * with any other layer value land here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    internal sealed class CompositionLayerDefault : CompositionLayerBase
    {
        public override CompositionLayer CompositionLayer
        {
            get
            {
                return CompositionLayer.Default;
            }
        }

        /// <summary>
        /// The two ContainsNot filters stack because AllowMultiple is true. An export tagged Core
        /// passes the first filter but is dropped by the second.
        /// </summary>
        [SproutImportMany(typeof(ISproutModule))]
        [MetadataContainsNot("CompositionLayer", CompositionLayer.PartDiscovery)]
        [MetadataContainsNot("CompositionLayer", CompositionLayer.Core)]
        public override IEnumerable<Lazy<ISproutModule, ISproutModuleMetadata>> Modules { get; protected set; }
    }
}
