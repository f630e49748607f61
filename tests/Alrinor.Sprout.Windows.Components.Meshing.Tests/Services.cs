using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    /// <summary>
    /// The services the surface, volume and contour panes take from the service provider, as the components hub (097)
    /// exports them at the program's start; the docking panes are <see cref="Tests.Panes"/>.
    /// </summary>
    static class Services
    {
        internal static readonly Panes Panes = new Panes();

        internal static void Register()
        {
            ServiceProvider.Current.RegisterExport<IEventAggregator>(new EventAggregator());
            ServiceProvider.Current.RegisterExport<IDocumentContextManager>(new DocumentContextManager());
            ServiceProvider.Current.RegisterExport<Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager>(Panes);
        }
    }
}
