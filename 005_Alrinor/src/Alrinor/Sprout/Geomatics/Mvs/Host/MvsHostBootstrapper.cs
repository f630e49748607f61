using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using Caliburn.Micro;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Mmf;

namespace Alrinor.Sprout.Geomatics.Mvs.Host
{
	/// <summary>
	/// Host bootstrapper that loads only the listed modules and exposes a single event aggregator and
	/// the service host factory to composition.
	/// </summary>
	public sealed class MvsHostBootstrapper : SproutBootstrapper
	{
		internal MvsHostBootstrapper()
		{
			base.ModuleSearchPattern = MvsHostBootstrapper.LookupString(0);
		}

		protected override void ConfigureDefaultCatalog()
		{
			((AggregateCatalog)base.DefaultCatalog).Catalogs.Add((System.ComponentModel.Composition.Primitives.ComposablePartCatalog)new AssemblyCatalog(base.GetType().Assembly));
			base.ConfigureDefaultCatalog();
		}

		protected override void InitializeModules()
		{
			// Only modules whose metadata name matches one of these four entries are loaded; every
			// other discovered module is skipped.
			base.ModuleManager.ModuleLoadPredicate = (metadata =>
				metadata.Name == MvsHostBootstrapper.LookupString(1450)
				|| metadata.Name == MvsHostBootstrapper.LookupString(2488)
				|| metadata.Name == MvsHostBootstrapper.LookupString(2548)
				|| metadata.Name == MvsHostBootstrapper.LookupString(2626));
			base.InitializeModules();
		}

		protected override void RegisterProvidedTypes()
		{
			base.RegisterProvidedTypes();
			// Runs after the base registrations, so parts composed later receive this one
			// aggregator instance.
			AttributedModelServices.ComposeExportedValue<IEventAggregator>((CompositionContainer)base.Container, (IEventAggregator)new Caliburn.Micro.EventAggregator());
			// The service host factory the asset service host imports when its services start: 013's
			// memory-mapped-file host, the one transport the program holds.
			AttributedModelServices.ComposeExportedValue<IServiceHostFactory>((CompositionContainer)base.Container, new MmfServiceHostFactory());
		}

		internal static string LookupString(int index)
		{
			return (string)ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(index);
		}
	}
}
