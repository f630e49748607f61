using System;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        /// <summary>
        /// The single instance shows its dialogs through the exported window manager, taken on first use.
        /// </summary>
        static MultiEditProvider()
        {
            InstanceField = new Lazy<MultiEditProvider>(() => new MultiEditProvider(ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager>().Value));
        }
    }
}
