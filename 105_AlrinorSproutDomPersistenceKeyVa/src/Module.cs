/*
 * Registers the key-value serialization encoders when the module framework initializes this
 * module, and does nothing on uninitialize.
 */
using System.Reflection;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    [SproutModule("Alrinor.Sprout.Dom.Persistence.KeyValue")]
    [ModuleCompositionLayer(CompositionLayer.Core)]
    public sealed class Module : ISproutModule
    {
        public void Initialize()
        {
            Serialization.RegisterEncoders();
        }
        public void Uninitialize() { }
    }
}
