using Alrinor.Sprout.Core.Modularity;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Windows.Resources;

namespace Alrinor.Sprout.Windows.Resources
{
    /// <summary>
    /// Registers this assembly with the module loader under this name, placing it in the
    /// default layer; lifecycle hooks do nothing.
    /// </summary>
    [SproutModule("Alrinor.Sprout.Windows.Resources")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
    public sealed class Module : ISproutModule
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Uninitialize()
        {
        }
    }
}
