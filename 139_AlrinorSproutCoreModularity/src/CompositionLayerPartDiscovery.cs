/*
 * Composition layer whose Modules receives only exports whose metadata pairs the CompositionLayer
 * key with PartDiscovery, the layer the default layer excludes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    internal sealed class CompositionLayerPartDiscovery : CompositionLayerBase
    {
        public override CompositionLayer CompositionLayer
        {
            get
            {
                return CompositionLayer.PartDiscovery;
            }
        }

        /// <summary>
        /// This uses the same import shape as the core layer and differs only in the layer value it
        /// matches.
        /// </summary>
        [SproutImportMany(typeof(ISproutModule))]
        [MetadataContains("CompositionLayer", CompositionLayer.PartDiscovery)]
        public override IEnumerable<Lazy<ISproutModule, ISproutModuleMetadata>> Modules { get; protected set; }
    }
}
