/*
 * Holds one lazily created settings instance that gives the names shown for an empty block or
 * layer. Those names are read from the resource strings on each access. The layer manager's
 * live-update flag is always false.
 */
using System;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.Coding
{
    internal sealed class Settings
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the instance on first access to Instance, thread-safely by default.
        /// </summary>
        private readonly static Lazy<Settings> InstanceField = new Lazy<Settings>(() => new Settings());

        public static Settings Instance
        {
            get { return InstanceField.Value; }
        }

        public string BlockNameNone
        {
            get { return Properties.Resources.CodeTableManager_BlockName_None; }
        }

        public string LayerNameNone
        {
            get { return Properties.Resources.CodeTableManager_LayerName_None; }
        }

        public bool LayerManagerLiveUpdate { get; } = false;

        private Settings ()
        {
        }
    }
}
