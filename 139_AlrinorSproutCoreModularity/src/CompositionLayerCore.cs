/*
 * Composition layer whose Modules receives only the ISproutModule exports whose metadata pairs the
 * key CompositionLayer with Core.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    internal class CompositionLayerCore : CompositionLayerBase
    {
        public override CompositionLayer CompositionLayer
        {
            get
            {
                return CompositionLayer.Core;
            }
        }

        /// <summary>
        /// The import gathers every ISproutModule export, and the metadata filter keeps only those
        /// tagged Core.
        /// </summary>
        [SproutImportMany(typeof(ISproutModule))]          
        [MetadataContains("CompositionLayer", CompositionLayer.Core)]
        public override IEnumerable<Lazy<ISproutModule, ISproutModuleMetadata>> Modules { get; protected set; }
    }
}
