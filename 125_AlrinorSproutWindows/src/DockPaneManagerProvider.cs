/*
 * Gives static access to the IDockPaneManager export, obtained lazily from ServiceProvider.Current
 * when the class is initialized and created on the first read of Instance.
 */
using System;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows
{
    public static class DockPaneManagerProvider
    {
        private static readonly Lazy<Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager> InstanceFactory = ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager>();

        public static Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager Instance => InstanceFactory.Value;
    }
}
