/*
 * Class attribute that MEF turns into export metadata: a module marked with it carries the key
 * CompositionLayer, taken from the property name, with its layer value, which the layer classes'
 * filters match.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// With AllowMultiple false, a class can declare only one layer.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class ModuleCompositionLayerAttribute : Attribute
    {
        private CompositionLayer compositionLayer;

        public ModuleCompositionLayerAttribute(CompositionLayer compositionLayer)
        {
            this.CompositionLayer = compositionLayer;
        }

        public CompositionLayer CompositionLayer
        {
            get
            {
                return this.compositionLayer;
            }

            private set
            {
                this.compositionLayer = value;
            }
        }
    }
}
