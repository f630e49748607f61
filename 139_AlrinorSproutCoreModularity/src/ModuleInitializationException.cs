using System;
using Alrinor.Sprout.Core.Modularity.Properties;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Signals a failure while initializing a module.
    /// </summary>
    [System.Serializable]
    public sealed partial class ModuleInitializationException : ModularityException
    {
    }
}
