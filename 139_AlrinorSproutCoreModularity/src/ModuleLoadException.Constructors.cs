/*
 * Builds the load-failure exception: its message is the ModuleLoadFailed resource formatted with
 * the module name and version under the invariant culture, keeping the inner exception.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Core.Modularity.Properties;

namespace Alrinor.Sprout.Core.Modularity
{
    public sealed partial class ModuleLoadException
    {
        public ModuleLoadException(string moduleName, int moduleVersion, Exception innerException)
            : base(moduleName, moduleVersion, string.Format(CultureInfo.InvariantCulture, Resources.ModuleLoadFailed, moduleName, moduleVersion), innerException)
        {
        }
    }
}
