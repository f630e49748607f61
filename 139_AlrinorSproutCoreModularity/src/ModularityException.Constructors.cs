/*
 * Builds a modularity exception from a message and an inner exception, and also records the module
 * name and version it concerns.
 */
using System;

namespace Alrinor.Sprout.Core.Modularity
{
    public partial class ModularityException
    {
        public ModularityException(string moduleName, int moduleVersion, string message, Exception innerException)
            : base(message, innerException)
        {
            this.ModuleName = moduleName;
            this.ModuleVersion = moduleVersion;
        }
    }
}
