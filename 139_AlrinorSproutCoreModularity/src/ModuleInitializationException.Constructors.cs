/*
 * Builds the initialization-failure exception: its message is the ModuleInitializationFailed
 * resource formatted with the module name and version under the invariant culture, keeping the
 * inner exception.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Core.Modularity.Properties;

namespace Alrinor.Sprout.Core.Modularity
{
    public sealed partial class ModuleInitializationException
    {
        public ModuleInitializationException(string moduleName, int moduleVersion, Exception innerException)
            : base(moduleName, moduleVersion, string.Format(CultureInfo.InvariantCulture, Resources.ModuleInitializationFailed, moduleName, moduleVersion), innerException)
        {
        }
    }
}
