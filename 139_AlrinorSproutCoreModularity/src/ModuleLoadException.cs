using System;
using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity.Properties;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Signals a failure while loading a module.
    /// </summary>
    [System.Serializable]
    public sealed partial class ModuleLoadException : ModularityException
    {
    }
}
